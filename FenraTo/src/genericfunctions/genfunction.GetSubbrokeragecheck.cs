/*
 * Builds and runs one of three Oracle status queries and returns the result as a DataTable. The
 * caller's ldclasslibrary object supplies the open connection, the branch and firm identifiers,
 * the sub-branch arrays and the filter flags, and it receives the adapter and a status message.
 * The method first checks the connection and the process bitness. It then turns the sub-branch
 * codes into a quoted IN list, wraps one of three SELECT statements around that list and fills the
 * table. Every return after the first check closes gcConn, so the caller must reopen it before the
 * next call, because a closed connection is refused at the top.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using Velmera;
using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        #region GetSubbrokerageCheck
        /// <summary>
        /// Builds one of three status layouts, picked by tnAngleselection (1, 2 or 3), runs it on
        /// loVelmera.gcConn and returns the filled table. It returns null when the connection is
        /// not open, when the OS is 64-bit but the process is not, or when anything throws;
        /// gcErrormessage then holds the reason. Any other selection value adds nothing to the
        /// statement, so the empty text is what reaches the adapter.
        /// </summary>
        public DataTable getSubbrokeragecheck(int tnAngleselection, ldclasslibrary loVelmera)
        {
            // lcGetDealer is the list that cases 1 and 2 splice into their IN clauses. Case 3
            // reads none of these list variables. lnFor is the shared index for both array walks
            // below and is reset before each one.
            string lcSqlstatement, lcGetDealer, lcGetRelationship;
            int lnFor;
            DataTable dataTable;
            // Assigned before the try because the catch block passes lcSqlstatement to
            // WriteToErrorLog, and C# requires it to be definitely assigned there. A failure that
            // happens before the switch therefore logs this empty text instead of a partial
            // statement.
            lcSqlstatement = string.Empty;
            string lcGetSubbroker;
            string lcGetCurDealer;
            string lcGetTeamLeader;

            // Everything from the connection check to the Fill runs inside this try. An exception
            // from the branch id test, the array walks or the database is turned into a null
            // return with gcErrormessage set, and the connection is closed.
            try
            {
                // Any state other than Open is rejected before any work, including Closed,
                // Connecting and Broken. This path returns without touching the connection, and it
                // is the only early exit that does not try to close it.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database Connection issue, Please Login again";
                    return null;
                }
                // The inner check runs only on a 64-bit operating system, so on a 32-bit OS
                // execution always continues. On a 64-bit OS, a process that is not itself 64-bit
                // stops here.
                if (System.Environment.Is64BitOperatingSystem)
                {
                    if (!System.Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Please Use 32Bit Ldistic to Proceed to further Steps";
                        // The first check passed, so the connection is normally open at this
                        // point. Closing it keeps this exit consistent with the success path and
                        // the catch path, which also leave gcConn closed. The caller must then
                        // reopen it before calling again.
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // All five lists start empty. A branch id that does not begin with D, or the
                // single excluded id below, therefore reaches the switch with lcGetDealer still
                // empty. gnSubho, the arrays and the filter flags are not read at all on that
                // path.
                lcGetSubbroker = string.Empty;
                lcGetCurDealer = string.Empty;
                lcGetTeamLeader = string.Empty;
                lcGetRelationship = string.Empty;
                lcGetDealer = string.Empty;

                // Substring(0, 1) needs at least one character. An empty gcBranchid throws
                // ArgumentOutOfRangeException and a null one throws NullReferenceException, and
                // the catch turns either into a null return. The comparison is ordinal and
                // case-sensitive, so a lowercase d does not match.
                if (loVelmera.gcBranchid.Substring(0, 1) == "D")
                {
                    // This one id is kept out of list building entirely. It reaches the query with
                    // every list empty, the same way as a branch id that does not start with D.
                    if (loVelmera.gcBranchid != "D9877")
                    {
                        // When gnSubho equals 1, the lists are built from the sub-branch arrays.
                        // Any other value takes the else branch further down, which uses only
                        // gcBranchcode and leaves lcGetDealer untouched.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnFor = 0;
                            // Each list is seeded with an empty quoted literal. Once this branch
                            // runs, the text is never empty, and every later entry can be appended
                            // with its own leading comma.
                            lcGetSubbroker = Convert.ToString("''");
                            lcGetCurDealer = Convert.ToString("''");
                            lcGetTeamLeader = Convert.ToString("''");
                            lcGetRelationship = Convert.ToString("''");
                            // Walks gaSubbranchho from index 0, so a null array throws here. The
                            // look-ahead below stops the walk at the first blank entry after the
                            // current one, which keeps trailing blank slots out. Index 0 itself is
                            // appended even when it is blank, because only the following entry is
                            // ever tested.
                            for (lnFor = 0; lnFor <= loVelmera.gaSubbranchho.Length - 1; lnFor++)
                            {
                                // The same array entry feeds all four lists in each pass. It goes
                                // through EscapeSqlValue and is then wrapped in single quotes
                                // before being concatenated, so the value becomes part of the SQL
                                // text itself rather than a bound parameter.
                                lcGetSubbroker = lcGetSubbroker + ",'" + EscapeSqlValue(loVelmera.gaSubbranchho[lnFor]) + "'";
                                lcGetCurDealer = lcGetCurDealer = lcGetCurDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchho[lnFor]) + "'";
                                lcGetTeamLeader = lcGetTeamLeader + ",'" + EscapeSqlValue(loVelmera.gaSubbranchho[lnFor]) + "'";
                                lcGetRelationship = lcGetRelationship = lcGetRelationship + ",'" + EscapeSqlValue(loVelmera.gaSubbranchho[lnFor]) + "'";
                                // The bound check keeps lnFor + 1 inside the array. The last entry
                                // is appended with no look-ahead, and the loop then ends by its
                                // own condition instead of by break.
                                if (lnFor + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // Because of Trim(), an entry made only of spaces counts as
                                    // blank and ends the walk. A null entry in the next slot
                                    // throws NullReferenceException at this line, which the catch
                                    // handles like any other failure.
                                    if (loVelmera.gaSubbranchho[lnFor + 1].Trim() != String.Empty)
                                    {
                                        lcGetSubbroker += ",";
                                        lcGetCurDealer += ",";
                                        lcGetTeamLeader += ",";
                                        lcGetRelationship += ",";
                                    }
                                    else
                                    {
                                        lcGetSubbroker += "";
                                        lcGetCurDealer += "";
                                        lcGetTeamLeader += "";
                                        lcGetRelationship += "";
                                        // break leaves the for loop right after the current entry
                                        // is added. Entries after the first blank are ignored even
                                        // if later slots hold values, so the arrays are expected
                                        // to be filled from the front.
                                        break;
                                    }
                                }
                            }
                            // Dealer codes are collected only when at least one of these seven
                            // flags equals exactly 1. Any other value, such as 2, counts as off.
                            // With every flag off, lcGetDealer stays empty even in sub-branch
                            // mode.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                                || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                                || loVelmera.gnCurDealerfilter == 1)
                            {
                                lnFor = 0;
                                // The seed literal gives the IN list a first member. With a filter
                                // flag set, the list is therefore never empty text, even when
                                // gaSubbranchcode has no entries and the loop body never runs.
                                lcGetDealer = lcGetDealer + "''";
                                // Example: if gaSubbranchcode holds A, B and a blank, the text
                                // grows from '' to '','A'. The look-ahead from A sees B and adds
                                // nothing. B is then appended, and the look-ahead from B sees the
                                // blank and breaks, giving '','A','B'. Each append carries its own
                                // leading comma, so no separator is added between entries.
                                for (lnFor = 0; lnFor <= loVelmera.gaSubbranchcode.Length - 1; lnFor++)
                                {
                                    // The flags are tested in a fixed order, and the first one
                                    // equal to 1 picks the branch. Every branch, including the
                                    // final else, appends the same escaped, quoted gaSubbranchcode
                                    // entry, so which flag is set does not change the text
                                    // produced.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    else
                                    {
                                        lcGetDealer = lcGetDealer + ",'" + EscapeSqlValue(loVelmera.gaSubbranchcode[lnFor]) + "'";
                                    }
                                    // This is the same look-ahead as in the first loop. The bound
                                    // check protects the lnFor + 1 index, Trim() makes a
                                    // whitespace-only next entry count as blank, and a blank next
                                    // entry ends the walk.
                                    if (lnFor + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnFor + 1].Trim() != String.Empty)
                                        {
                                            lcGetDealer += "";
                                        }
                                        else
                                        {
                                            lcGetDealer += "";
                                            // Leaving the loop here keeps the blank entry, and
                                            // everything after it, out of the dealer list.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without sub-branch mode, each of the four lists holds only the
                            // escaped branch code in quotes. For a branch code X, that is 'X' with
                            // no leading empty literal. lcGetDealer is not assigned on this path,
                            // so it stays empty.
                            lcGetSubbroker = Convert.ToString("'" + EscapeSqlValue(loVelmera.gcBranchcode) + "'");
                            lcGetCurDealer = Convert.ToString("'" + EscapeSqlValue(loVelmera.gcBranchcode) + "'");
                            lcGetTeamLeader = Convert.ToString("'" + EscapeSqlValue(loVelmera.gcBranchcode) + "'");
                            lcGetRelationship = Convert.ToString("'" + EscapeSqlValue(loVelmera.gcBranchcode) + "'");
                        }
                    }
                }
                // A fresh table is created for each call. The caller receives it only from the
                // success path, because every failure path returns null instead.
                dataTable = new DataTable();
                // Reset here so each case builds its statement with += starting from empty text.
                lcSqlstatement = string.Empty;
                // The selection decides the shape of the query and its key path. Case 1 starts
                // from dealer rows whose parent is 0. Case 2 starts from the status table and
                // reaches steps through its NEW rows. Case 3 reads a separate set of tables and
                // uses neither the dealer list nor the firm number.
                switch (tnAngleselection)
                {
                    case 1:
                        // Case 1 output starts with the identity columns. Rownumber is numbered in
                        // name order through ROW_NUMBER, which is separate from the final ORDER
                        // BY, so the numbers need not appear in sequence in the returned rows.
                        lcSqlstatement += "select  c.custserialno, t1.custserialno as serialnoREACTED1, c.branchcode,  ";
                        lcSqlstatement += "ROW_NUMBER() OVER (ORDER BY name) AS Rownumber,";
                        // Each column pair below follows one pattern. The flag column chooses
                        // between Yes and No, and the column with the LD suffix chooses between a
                        // date formatted dd/mm/yyyy and empty text, each by testing one joined
                        // derived table's column with nvl(..., '') <> ''. When editing a step,
                        // keep the alias in the CASE in line with the join that defines it.
                        lcSqlstatement += "case when nvl(t2.custserialno,'') <>'' then 'Yes' else 'No' END  AS KYC,";
                        lcSqlstatement += "case WHEN  nvl(t1.custserialno,'')  <>'' then 'Yes' else 'No' END   AS DATAENTRY,";
                        lcSqlstatement += "case WHEN  nvl(t3.custserialno,'')  <>'' then to_char(c.enteredon,'dd/mm/yyyy') else '' END  AS DATAENTRYLD,";
                        lcSqlstatement += "case WHEN  nvl(t4.custserialno,'')  <>'' then 'Yes' else 'No' END   AS ECIP,";
                        lcSqlstatement += "case WHEN  nvl(t5.custserialno,'')  <>'' then to_char(t5.approvedon,'dd/mm/yyyy') else '' END   AS ECIPLD,";
                        lcSqlstatement += "case WHEN  nvl(t6.custserialno,'')  <>'' then 'Yes' else 'No' END   AS AMEND,";
                        lcSqlstatement += "case WHEN  nvl(t7.custserialno,'')  <>'' then to_char(t7.approvedon,'dd/mm/yyyy') else '' END   AS AMENDLD,";
                        lcSqlstatement += "case WHEN  nvl(t8.custserialno,'')  <>'' then 'Yes' else 'No' END   AS SIGNATURE,";
                        lcSqlstatement += "case WHEN  nvl(t9.custserialno,'')  <>'' then to_char(t9.entryon,'dd/mm/yyyy') else '' END   AS SIGNATURELD,";
                        lcSqlstatement += "case WHEN  nvl (t10.custserialno,'') <>'' then 'Yes' else 'No' END   AS INITIAL,";
                        lcSqlstatement += "case WHEN  nvl(t11.custserialno,'')  <>'' then to_char(t11.entryon,'dd/mm/yyyy') else '' END   AS INITIALLD,";
                        lcSqlstatement += "case WHEN  nvl(t12.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BANKHO,";
                        lcSqlstatement += "case WHEN  nvl(t13.custserialno,'')  <>'' then to_char(t13.entryon,'dd/mm/yyyy') else '' END   AS BANKHOLD,";
                        lcSqlstatement += "case WHEN  nvl(t14.custserialno,'')  <>'' then 'Yes' else 'No' END   AS ACCOUNT,";
                        lcSqlstatement += "case WHEN  nvl(t15.custserialno,'')  <>'' then to_char(t15.entryon,'dd/mm/yyyy') else '' END   AS ACCOUNTLD,";
                        lcSqlstatement += "case WHEN  nvl(t16.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BANKMANDATE,";
                        lcSqlstatement += "case WHEN  nvl(t17.custserialno,'')  <>'' then to_char(t17.entryon,'dd/mm/yyyy') else '' END   AS BANKMANDATELD,";
                        lcSqlstatement += "case WHEN  nvl(t18.custserialno,'')  <>'' then 'Yes' else 'No' END   AS CML,";
                        lcSqlstatement += "case WHEN  nvl(t19.custserialno,'')  <>'' then to_char(t19.entryon,'dd/mm/yyyy') else '' END   AS CMLLD,";
                        lcSqlstatement += "case WHEN  nvl(t20.custserialno,'')  <>'' then 'Yes' else 'No' END   AS MARGIN,";
                        lcSqlstatement += "case WHEN  nvl(t21.custserialno,'')  <>'' then to_char(t21.entryon,'dd/mm/yyyy') else '' END   AS MARGINLD,";
                        lcSqlstatement += "case WHEN  nvl(t22.custserialno,'')  <>'' then 'Yes' else 'No' END   AS SPLRATECMDTY,";
                        lcSqlstatement += "case WHEN  nvl( t23.custserialno,'') <>'' then to_char( t23.entryon,'dd/mm/yyyy') else '' END   AS SPLRATECMDTYLD,";
                        lcSqlstatement += "case WHEN  nvl (t24.custserialno,'') <>'' then 'Yes' else 'No' END   AS RBI,";
                        lcSqlstatement += "case WHEN  nvl( t25.custserialno,'') <>'' then to_char( t25.entryon,'dd/mm/yyyy') else '' END   AS RBILD,";
                        lcSqlstatement += "case WHEN  nvl (t26.custserialno,'') <>'' then 'Yes' else 'No' END   AS NOTICE,";
                        lcSqlstatement += "case WHEN  nvl( t27.custserialno,'') <>'' then to_char( t27.entryon,'dd/mm/yyyy') else '' END   AS NOTICELD,";
                        // Like LIMIT further down, SELFIES tests a column other than a serial
                        // number. It reads contactcentrlidnew, which t28 exposes as the max of
                        // ContactCentrlidNew for the parent.
                        lcSqlstatement += "case WHEN  nvl(t28.contactcentrlidnew,'')  <>'' then 'Yes' else 'No' END   AS SELFIES,";
                        lcSqlstatement += "case WHEN  nvl(t29.custserialno,'')  <>'' then to_char(t29.commflwdate,'dd/mm/yyyy') else '' END   AS SELFIESLD,";
                        lcSqlstatement += "case WHEN  nvl(t30.custserialno,'')  <>'' then 'Yes' else 'No' END   AS EUIN,";
                        lcSqlstatement += "case WHEN  nvl(t31.firmnumber,'')  <>'' then to_char(t31.entereddate,'dd/mm/yyyy') else '' END   AS EUINLD,";
                        lcSqlstatement += "case WHEN  nvl (t32.firmnumber,'') <>'' then 'Yes' else 'No' END   AS NSDL,";
                        lcSqlstatement += "case WHEN  nvl( t33.firmnumber,'') <>'' then to_char( t33.entereddate,'dd/mm/yyyy') else '' END   AS NSDLLD,";
                        // The LIMIT flag tests t34.creditlimit, the max(CreditLimit) of the LIMIT
                        // rows for the parent, rather than t34's serial number.
                        lcSqlstatement += "case WHEN  nvl( t34.creditlimit,'') <>'' then 'Yes' else 'No' END   AS LIMIT,";
                        lcSqlstatement += "case WHEN  nvl( t35.firmnumber,'') <>'' then to_char( t35.entereddate,'dd/mm/yyyy') else '' END   AS LIMITLD ,";
                        lcSqlstatement += "case WHEN  nvl( t36.custserialno,'') <>'' then 'Yes' else 'No' END   AS EXPIRY,";
                        lcSqlstatement += "case WHEN  nvl( t37.custserialno,'') <>'' then to_char( t37.entreddate,'dd/mm/yyyy') else '' END AS EXPIRYLD ,";
                        lcSqlstatement += "case WHEN  nvl( t38.custserialno,'') <>'' then 'Yes' else 'No' END   AS UCC,";
                        lcSqlstatement += "case WHEN  nvl( t39.firmnumber,'') <>'' then to_char( t39.entereddate,'dd/mm/yyyy') else '' END   AS UCCLD ,";
                        lcSqlstatement += "case WHEN  nvl( t40.custserialno,'') <>'' then 'Yes' else 'No' END   AS MOU,";
                        lcSqlstatement += "case WHEN  nvl( t41.custserialno,'') <>'' then to_char( t41.entreddate,'dd/mm/yyyy') else '' END   AS MOULD ,";
                        lcSqlstatement += "case WHEN  nvl( t42.custserialno,'') <>'' then 'Yes' else 'No' END   AS EB,";
                        lcSqlstatement += "case WHEN  nvl( t43.custserialno,'') <>'' then to_char( t43.entreddate,'dd/mm/yyyy') else '' END   AS EBLD,";
                        lcSqlstatement += "case WHEN  nvl( t44.custserialno,'') <>'' then 'Yes' else 'No' END   AS DEMAT,";
                        lcSqlstatement += "case WHEN  nvl( t45.firmnumber,'') <>'' then to_char( t45.entereddate,'dd/mm/yyyy') else '' END   AS DEMATLD ,";
                        lcSqlstatement += "case WHEN  nvl( t46.custserialno,'') <>'' then 'Yes' else 'No' END   AS CDSL,";
                        lcSqlstatement += "case WHEN  nvl( t47.firmnumber,'') <>'' then to_char( t47.entereddate,'dd/mm/yyyy') else '' END   AS CDSLLD ,";
                        lcSqlstatement += "case WHEN  nvl(t48.custserialno,'')  <>'' then 'Yes' else 'No' END   AS WELCOME,";
                        lcSqlstatement += "case WHEN  nvl(t49.firmnumber,'')  <>'' then to_char(t49.entereddate,'dd/mm/yyyy') else '' END   AS WELCOMELD,";
                        lcSqlstatement += "case WHEN  nvl(t50.custserialno,'')  <>'' then 'Yes' else 'No' END   AS AGREEMENT,";
                        lcSqlstatement += "case WHEN  nvl(t51.firmnumber,'')  <>'' then to_char(t51.entereddate,'dd/mm/yyyy') else '' END   AS AGREEMENTLD,";
                        lcSqlstatement += "case WHEN  nvl(t52.custserialno,'')  <>'' then 'Yes' else 'No' END   AS NSEACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t53.firmnumber,'')  <>'' then to_char(t53.entereddate,'dd/mm/yyyy') else '' END   AS NSEACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t54.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BSEACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t55.firmnumber,'')  <>'' then to_char(t55.entereddate,'dd/mm/yyyy') else '' END   AS BSEACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t56.custserialno,'')  <>'' then 'Yes' else 'No' END   AS MCXACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t57.firmnumber,'')  <>'' then to_char(t57.entereddate,'dd/mm/yyyy') else '' END   AS MCXACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t58.custserialno,'')  <>'' then 'Yes' else 'No' END   AS SCORE,";
                        // SCORELD is the last output column, so it has no trailing comma before
                        // FROM. A column added after it must also add the comma that separates it.
                        lcSqlstatement += "case WHEN  nvl(t59.firmnumber,'')  <>'' then to_char(t59.entereddate,'dd/mm/yyyy') else '' END   AS SCORELD ";
                        // The FROM clause begins with derived table c. The derived tables t1
                        // through t59 and the extra dp and b tables then follow as left outer
                        // joins, each appended as separate text fragments.
                        lcSqlstatement += "from ";

                        lcSqlstatement += "  (";
                        // Base row set c holds the NEW rows of custdtls_bp_dealag with parentsrno
                        // 0 and kratype '1'. Its custserialno is exposed as serialno, and every
                        // join below matches its own parentsrno against c.serialno.
                        lcSqlstatement += "  SELECT dealcd, custserialno AS serialno FROM msajag.custdtls_bp_dealag WHERE parentsrno = 0 ";
                        lcSqlstatement += "  AND kratype = '1' AND type = 'NEW' ";
                        // The list built above is placed here as literal text. With a filter flag
                        // set and codes A and B, this reads and dealcd in ('','A','B').
                        lcSqlstatement += "and dealcd in (" + lcGetDealer + ")";

                        lcSqlstatement += "  ) c ";

                        // Left outer joins keep every c row whether or not a matching step row
                        // exists. Most derived tables are grouped by parentsrno alone, so each
                        // yields at most one row per parent and cannot multiply the c rows.
                        lcSqlstatement += "  LEFT OUTER JOIN ( ";
                        // t1 takes the highest NEW serial per parent, while t2 below takes the
                        // lowest KYC serial. The choice of max or min for each step decides which
                        // of several rows for the same parent represents that step.
                        lcSqlstatement += "  SELECT max(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'NEW' GROUP BY b.parentsrno ";
                        lcSqlstatement += "  ) t1 ON c.serialno = t1.parentsrno  ";

                        lcSqlstatement += "  left outer join (select min(custserialno) as custserialno, 'KYC' as type, parentsrno from msajag.recteddf_bp_dealag b where type = 'KYC' group by parentsrno ";
                        lcSqlstatement += "  ) t2 on c.serialno = t2.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno,  parentsrno , max(custserialno) as serialnoreacted1 from msajag.recteddf_bp_dealag b where type = 'DATAENTRY' group by parentsrno ";
                        lcSqlstatement += "  ) t3 on c.serialno = t3.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,  parentsrno, min(custserialno) as serialno2 from msajag.recteddf_bp_dealag b where type = 'ECIP' group by parentsrno ";
                        lcSqlstatement += "  ) t4 on c.serialno = t4.parentsrno ";
                        lcSqlstatement += "  left outer join    ";
                        lcSqlstatement += "  (  ";
                        // The check table is also matched on the serial. t5 contributes only when
                        // the lowest ECIP_CHK serial equals t4's lowest ECIP serial. When t4 finds
                        // nothing for a parent, the equality is unknown, so t5 finds nothing
                        // either.
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(approvedon) as approvedon, parentsrno from msajag.recteddf_bp_dealag b where type = 'ECIP_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t5 on c.serialno = t5.parentsrno and t4.custserialno = t5.custserialno ";
                        lcSqlstatement += "  left outer join    ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno3, parentsrno from msajag.recteddf_bp_dealag b where type = 'AMEND' group by parentsrno ";
                        lcSqlstatement += "  ) t6 on c.serialno = t6.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'AMEND_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t7 on c.serialno = t7.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        // substr(type, 1, 9) matches every type whose first nine characters are
                        // SIGNATURE, not one exact value. t9 below applies the same prefix rule
                        // with thirteen characters.
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serrialno4, parentsrno from msajag.recteddf_bp_dealag b where substr(type, 1,9) = 'SIGNATURE' group by parentsrno ";
                        lcSqlstatement += "  ) t8 on c.serialno = t8.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where substr(type, 1,13) = 'SIGNATURE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t9 on c.serialno = t9.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        // Literal columns such as 'INITIAL' as type are the same on every row. The
                        // join itself uses only parentsrno.
                        lcSqlstatement += "  select min(custserialno) as custserialno, 'INITIAL' as type, max(custserialno) as serialno5, parentsrno from msajag.recteddf_bp_dealag b where type = 'INITIAL' group by parentsrno ";
                        lcSqlstatement += "  ) t10 on c.serialno = t10.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(entryon) as entryon, type, parentsrno from msajag.recteddf_bp_dealag b where type = 'INITIAL_CHK' group by parentsrno ";
                        // t11 is tied to t10 on both the parent and the serial, as t5 is to t4. It
                        // therefore contributes only when the lowest INITIAL_CHK serial equals
                        // t10's lowest INITIAL serial.
                        lcSqlstatement += "  ) t11 on c.serialno = t11.parentsrno and t10.custserialno = t11.custserialno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno6, parentsrno from msajag.recteddf_bp_dealag b where type = 'BANKHO' group by parentsrno ";
                        lcSqlstatement += "  ) t12 on c.serialno = t12.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'BANKHO_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t13 on c.serialno = t13.parentsrno  ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno7, parentsrno from msajag.recteddf_bp_dealag b where type = 'ACCOUNT' group by parentsrno ";
                        lcSqlstatement += "  ) t14 on c.serialno = t14.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'ACCOUNT_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t15 on c.serialno = t15.parentsrno   ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno8, parentsrno from msajag.recteddf_bp_dealag b where type = 'BANKMANDATE' group by parentsrno ";
                        lcSqlstatement += "  ) t16 on c.serialno = t16.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(entryon) as entryon, parentsrno from msajag.recteddf_bp_dealag b where type = 'BANKMANDATE_CHK' group by parentsrno ";
                        // Here both sides use max. A BANKMANDATE_CHK row counts only when the
                        // highest BANKMANDATE_CHK serial for the parent equals t16's highest
                        // BANKMANDATE serial.
                        lcSqlstatement += "  ) t17 on c.serialno = t17.parentsrno and t16.custserialno = t17.custserialno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno9, parentsrno from msajag.recteddf_bp_dealag b where type = 'CML' group by parentsrno ";
                        lcSqlstatement += "  ) t18 on c.serialno = t18.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'CML_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t19 on c.serialno = t19.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  ( ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno9, parentsrno from msajag.recteddf_bp_dealag b where type = 'MARGIN' group by parentsrno ";
                        lcSqlstatement += "  ) t20 on c.serialno = t20.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'MARGIN_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t21 on c.serialno = t21.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno10, parentsrno from msajag.recteddf_bp_dealag b where type = 'SPLRATECMDTY' group by parentsrno ";
                        lcSqlstatement += "  ) t22 on c.serialno = t22.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'SPLRATECMDTY_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t23 on c.serialno = t23.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno11, parentsrno from msajag.recteddf_bp_dealag b where type = 'RBI' group by parentsrno ";
                        lcSqlstatement += "  ) t24 on c.serialno = t24.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'RBI_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t25 on c.serialno = t25.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno12, parentsrno from msajag.recteddf_bp_dealag b where type = 'NOTICE' group by parentsrno ";
                        lcSqlstatement += "  ) t26 on c.serialno = t26.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'NOTICE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t27 on c.serialno = t27.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(ContactCentrlidNew) as ContactCentrlidNew,max(ContactCentrlidNew) as serialno13, parentsrno from msajag.recteddf_bp_dealag b where type = 'SELFIES' group by parentsrno ";
                        lcSqlstatement += "  ) t28 on c.serialno = t28.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'SELFIES_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t29 on c.serialno = t29.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,min(custserialno) as serialno14, parentsrno from msajag.recteddf_bp_dealag b where type = 'EUIN' group by parentsrno ";
                        lcSqlstatement += "  ) t30 on c.serialno = t30.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'EUIN_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t31 on c.serialno = t31.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,min(custserialno) as serialno15, parentsrno from msajag.recteddf_bp_dealag b where type = 'NSDL' group by parentsrno ";
                        lcSqlstatement += "  ) t32 on c.serialno = t32.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,parentsrno from msajag.recteddf_bp_dealag b where type = 'NSDL_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t33 on c.serialno = t33.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(CreditLimit) as CreditLimit, parentsrno from msajag.recteddf_bp_dealag b where type = 'LIMIT' group by parentsrno ";
                        lcSqlstatement += "  ) t34 on c.serialno = t34.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(entereddate) as entereddate, min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'LIMIT_CHK' group by parentsrno ";
                        // t35 takes the lowest LIMIT_CHK serial and compares it with t34's highest
                        // LIMIT serial. The join matches only when those two numbers are equal,
                        // and t35's entereddate is the earliest LIMIT_CHK date for the parent.
                        lcSqlstatement += "  ) t35 on c.serialno = t35.parentsrno and t34.custserialno = t35.custserialno  ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(entereddate) as entereddate, min(custserialno) as serialno15, parentsrno from msajag.recteddf_bp_dealag b where type = 'EXPIRY' group by parentsrno ";
                        lcSqlstatement += "  ) t36 on c.serialno = t36.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(entereddate) as entreddate, parentsrno from msajag.recteddf_bp_dealag b where type = 'EXPIRY_CHK' group by parentsrno ";
                        // This check pairs on dates instead of serials. t37 matches when its
                        // latest EXPIRY_CHK entereddate, exposed under the name entreddate, equals
                        // t36's latest EXPIRY entereddate for the same parent.
                        lcSqlstatement += "  ) t37 on c.serialno = t37.parentsrno and t36.entereddate = t37.entreddate ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(entereddate) as entereddate, min(custserialno) as serialno16, parentsrno from msajag.recteddf_bp_dealag b where type = 'UCC' group by parentsrno ";
                        lcSqlstatement += "  ) t38 on c.serialno = t38.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        // t39 is grouped by assignedip as well as parentsrno. A parent whose
                        // UCC_CHK rows carry several assignedip values yields several t39 rows,
                        // and the c row is then repeated once for each.
                        lcSqlstatement += "  select min(custserialno) as custserialno, assignedip, max(entereddate) as entereddate,parentsrno from msajag.recteddf_bp_dealag b where type = 'UCC_CHK' group by parentsrno , assignedip ";
                        lcSqlstatement += "  ) t39 on c.serialno = t39.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(entereddate) as entereddate,min(custserialno) as serialno17, parentsrno from msajag.recteddf_bp_dealag b where type = 'MOU' group by parentsrno ";
                        lcSqlstatement += "  ) t40 on c.serialno = t40.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(entereddate) as entereddate, parentsrno from msajag.recteddf_bp_dealag b where type = 'MOU_CHK' group by parentsrno ";
                        lcSqlstatement += "  )  t41 on c.serialno = t41.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(entereddate) as entereddate, min(custserialno) as serialno18, parentsrno from msajag.recteddf_bp_dealag b where type = 'EB' group by parentsrno ";
                        lcSqlstatement += "  ) t42 on c.serialno = t42.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(entereddate) as entereddate, parentsrno from msajag.recteddf_bp_dealag b where type = 'EB_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t43 on c.serialno = t43.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  ( ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno19, parentsrno from msajag.recteddf_bp_dealag b where type = 'DEMAT' group by parentsrno ";
                        lcSqlstatement += "  ) t44 on c.serialno = t44.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, min(custserialno) as serialno20,  max(entereddate) as entereddate, parentsrno from msajag.recteddf_bp_b1 group by parentsrno ";
                        // b1s, dps and dp1s read recteddf_bp_b1, recteddf_dp_details and
                        // recteddf_dp_b1. Each is grouped by parentsrno and left-joined on
                        // c.serialno, so each adds at most one row per parent.
                        lcSqlstatement += "  ) b1s on c.serialno = b1s.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, min(custserialno) as serialno21, parentsrno from msajag.recteddf_dp_details GROUP BY parentsrno ";
                        lcSqlstatement += "  ) dps on c.serialno = dps.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, min(custserialno) as serialno22, max(entereddate) as entereddate, parentsrno from msajag.recteddf_dp_b1 group by parentsrno ";
                        lcSqlstatement += "  ) dp1s on c.serialno = dp1s.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  ( ";
                        lcSqlstatement += "  select distinct parentsrno from msajag.recteddf_dp_details ";
                        // gcFirmnumber is escaped and placed in the text twice. It matches the
                        // setting's firmnumber either directly or through the firm whose
                        // SEBIREGNUMBER equals it. The scalar subquery after Assignedip= may
                        // return at most one row; if it returns more, Oracle raises an error at
                        // run time and the catch reports it.
                        lcSqlstatement += "  where Assignedip=(SELECT setting_value FROM msajag.aaa_systemsetting WHERE setting_name = 'DPCDSLWELVEN' and setting_type = 'Depository setting' AND OPERATION = '=' AND (firmnumber = '" + EscapeSqlValue(loVelmera.gcFirmnumber) + "' OR firmnumber = (SELECT FIRMNUMBER FROM MSAJAGG.AAA_FIRM WHERE SEBIREGNUMBER = '" + EscapeSqlValue(loVelmera.gcFirmnumber) + "')))) b ";

                        // b is a distinct set of parentsrno values, so joining it on c.serialno
                        // adds at most one row per c row.
                        lcSqlstatement += "  on c.serialno = b.parentsrno   ";
                        lcSqlstatement += "  left outer join    ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno23, parentsrno from msajag.recteddf_bp_dealag b where type = 'CDSL' group by parentsrno ";
                        lcSqlstatement += "  ) t46 on c.serialno = t46.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, min(custserialno) as serialno24, parentsrno from msajag.recteddf_dp_details where type = 'CP' group by parentsrno ";
                        lcSqlstatement += "  ) dpcds on c.serialno = dpcds.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, max(entereddate) as entereddate, parentsrno from msajag.recteddf_dp_details where type = 'CP' group by parentsrno ";
                        // dpcds and dp2s both read the CP rows of recteddf_dp_details. dp2s
                        // contributes only when its lowest CP serial equals dpcds's highest one
                        // for the same parent.
                        lcSqlstatement += "  ) dp2s on c.serialno = dp2s.parentsrno and dpcds.custserialno = dp2s.custserialno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno25, parentsrno from msajag.recteddf_dp_b1  where type = 'CP' group by parentsrno ";
                        lcSqlstatement += "  ) dp2bs on c.serialno = dp2bs.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, min(custserialno) as cds4s, parentsrno from msajag.custdtls_bp_dealag where type = 'CDSL' group by parentsrno ";
                        // dp3s goes back to custdtls_bp_dealag, the same table as the base set c,
                        // and takes its CDSL rows grouped by parentsrno.
                        lcSqlstatement += "  ) dp3s on c.serialno = dp3s.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  ( ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno26, parentsrno from msajag.recteddf_bp_dealag b where type = 'WELCOME' group by parentsrno ";
                        lcSqlstatement += "  ) t48 on c.serialno = t48.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        // t49 and t51 expose max(entereddate) under the column name enteredby,
                        // next to a constant type literal.
                        lcSqlstatement += "  select min(custserialno) as custserialno, 'WELCOME_CHK' as type, max(entereddate) as enteredby, parentsrno from msajag.recteddf_bp_dealag b where type = 'WELCOME_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t49 on c.serialno = t49.parentsrno ";

                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  ( ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno27, parentsrno from msajag.recteddf_bp_dealag b where type = 'AGREEMENT' group by parentsrno ";
                        lcSqlstatement += "  ) t50 on c.serialno = t50.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno,  'AGREEMENT_CHK' as type, max(entereddate) as enteredby, parentsrno from msajag.recteddf_bp_dealag b where type = 'AGREEMENT_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t51 on c.serialno = t51.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno28, parentsrno from msajag.recteddf_bp_dealag b where type = 'NSEACTIVATE' group by parentsrno ";
                        lcSqlstatement += "  ) t52 on c.serialno = t52.parentsrno ";

                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'NSEACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t53 on c.serialno = t53.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno29, parentsrno from msajag.recteddf_bp_dealag b where type = 'BSEACTIVATE' group by parentsrno ";
                        lcSqlstatement += "  ) t54 on c.serialno = t54.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'BSEACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t55 on c.serialno = t55.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno30, parentsrno from msajag.recteddf_bp_dealag b where type = 'MCXACTIVATE' group by parentsrno ";
                        lcSqlstatement += "  ) t56 on c.serialno = t56.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'MCXACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t57 on c.serialno = t57.parentsrno ";
                        lcSqlstatement += "  left outer join ";
                        lcSqlstatement += "  (  ";
                        lcSqlstatement += "  select max(custserialno) as custserialno, max(custserialno) as serialno31, parentsrno from msajag.recteddf_bp_dealag b where type = 'SCORE' group by parentsrno ";
                        lcSqlstatement += "  ) t58 on c.serialno = t58.parentsrno ";
                        lcSqlstatement += "  left join ";
                        lcSqlstatement += "  (   ";
                        lcSqlstatement += "  select min(custserialno) as custserialno, parentsrno from msajag.recteddf_bp_dealag b where type = 'SCORE_CHK' group by parentsrno ";
                        lcSqlstatement += "  ) t59 on c.serialno = t59.parentsrno ";
                        // Sorts by the first output column, c.custserialno, ascending, and then by
                        // the third, c.branchcode, descending.
                        lcSqlstatement += "  order by 1, 3 desc";
                        break;
                    case 2:
                        // Case 2 uses the same flag and date column pattern as case 1, but its
                        // second column is named serialno1. It also labels t20 to t27 as RBI,
                        // SPLRATECMDTY, MARGIN and RBIMOU in that order, which differs from the
                        // labels case 1 gives the same aliases.
                        lcSqlstatement += "select c.custserialno, t1.custserialno as serialno1, c.branchcode,  ";
                        lcSqlstatement += "ROW_NUMBER() OVER(ORDER BY c.name) AS Rownumber,";
                        lcSqlstatement += "case when nvl(t2.custserialno,'') <>'' then 'Yes' else 'No' END  AS KYC,";
                        lcSqlstatement += "case WHEN  nvl(t1.custserialno,'')  <>'' then 'Yes' else 'No' END   AS DATAENTRY,";
                        lcSqlstatement += "case WHEN  nvl(t3.custserialno,'')  <>'' then to_char(c.enteredon,'dd/mm/yyyy') else '' END  AS DATAENTRYLD,";
                        lcSqlstatement += "case WHEN  nvl(t4.custserialno,'')  <>'' then 'Yes' else 'No' END   AS ECIP,";
                        lcSqlstatement += "case WHEN  nvl(t5.custserialno,'')  <>'' then to_char(t5.approvedon,'dd/mm/yyyy') else '' END   AS ECIPLD,";
                        lcSqlstatement += "case WHEN  nvl(t6.custserialno,'')  <>'' then 'Yes' else 'No' END   AS AMEND,";
                        lcSqlstatement += "case WHEN  nvl(t7.custserialno,'')  <>'' then to_char(t7.approvedon,'dd/mm/yyyy') else '' END   AS AMENDLD,";
                        lcSqlstatement += "case WHEN  nvl(t8.custserialno,'')  <>'' then 'Yes' else 'No' END   AS SIGNATURE,";
                        lcSqlstatement += "case WHEN  nvl(t9.custserialno,'')  <>'' then to_char(t9.entryon,'dd/mm/yyyy') else '' END   AS SIGNATURELD,";
                        lcSqlstatement += "case WHEN  nvl (t10.custserialno,'') <>'' then 'Yes' else 'No' END   AS INITIAL,";
                        lcSqlstatement += "case WHEN  nvl(t11.custserialno,'')  <>'' then to_char(t11.entryon,'dd/mm/yyyy') else '' END   AS INITIALLD,";
                        lcSqlstatement += "case WHEN  nvl(t12.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BANKHO,";
                        lcSqlstatement += "case WHEN  nvl(t13.custserialno,'')  <>'' then to_char(t13.entryon,'dd/mm/yyyy') else '' END   AS BANKHOLD,";
                        lcSqlstatement += "case WHEN  nvl(t14.custserialno,'')  <>'' then 'Yes' else 'No' END   AS ACCOUNT,";
                        lcSqlstatement += "case WHEN  nvl(t15.custserialno,'')  <>'' then to_char(t15.entryon,'dd/mm/yyyy') else '' END   AS ACCOUNTLD,";
                        lcSqlstatement += "case WHEN  nvl(t16.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BANKMANDATE,";
                        lcSqlstatement += "case WHEN  nvl(t17.custserialno,'')  <>'' then to_char(t17.entryon,'dd/mm/yyyy') else '' END   AS BANKMANDATELD,";
                        lcSqlstatement += "case WHEN  nvl(t18.custserialno,'')  <>'' then 'Yes' else 'No' END   AS CML,";
                        lcSqlstatement += "case WHEN  nvl(t19.custserialno,'')  <>'' then to_char(t19.entryon,'dd/mm/yyyy') else '' END   AS CMLLD,";

                        lcSqlstatement += "case WHEN  nvl(t20.custserialno,'')  <>'' then 'Yes' else 'No' END   AS RBI,";
                        lcSqlstatement += "case WHEN  nvl(t21.custserialno,'')  <>'' then to_char(t21.entryon,'dd/mm/yyyy') else '' END   AS RBILD,";
                        lcSqlstatement += "case WHEN  nvl (t22.custserialno,'') <>'' then 'Yes' else 'No' END   AS SPLRATECMDTY,";
                        lcSqlstatement += "case WHEN  nvl( t23.custserialno,'') <>'' then to_char( t23.entryon,'dd/mm/yyyy') else '' END   AS SPLRATECMDTYLD,";
                        lcSqlstatement += "case WHEN  nvl (t24.custserialno,'') <>'' then 'Yes' else 'No' END   AS MARGIN,";
                        lcSqlstatement += "case WHEN  nvl( t25.custserialno,'') <>'' then to_char( t25.entryon,'dd/mm/yyyy') else '' END   AS MARGINLD,";
                        lcSqlstatement += "case WHEN  nvl (t26.custserialno,'') <>'' then 'Yes' else 'No' END   AS RBIMOU,";
                        lcSqlstatement += "case WHEN  nvl( t27.custserialno,'') <>'' then to_char( t27.entryon,'dd/mm/yyyy') else '' END   AS RBIMOULD,";
                        lcSqlstatement += "case WHEN  nvl (t28.contactcentrlidnew, '') <>'' then 'Yes' else 'No' END   AS SELFIES,";
                        lcSqlstatement += "case WHEN  nvl(t29.custserialno,'') <>'' then to_char(t29.commflwdate,'dd/mm/yyyy') else '' END   AS SELFIESLD,";
                        lcSqlstatement += "case WHEN  nvl(t30.custserialno,'') <>'' then 'Yes' else 'No' END   AS EUIN,";
                        lcSqlstatement += "case WHEN  nvl(t31.firmnumber,'') <>'' then to_char(t31.entereddate,'dd/mm/yyyy') else '' END   AS EUINLD,";
                        lcSqlstatement += "case WHEN  nvl (t32.firmnumber,'')  <>'' then 'Yes' else 'No' END   AS NSDL,";
                        lcSqlstatement += "case WHEN  nvl( t33.firmnumber,'')  <>'' then to_char( t33.entereddate,'dd/mm/yyyy') else '' END   AS NSDLLD,";
                        lcSqlstatement += "case WHEN  nvl( t34.creditlimit,'') <>'' then 'Yes' else 'No' END   AS LIMIT,";
                        lcSqlstatement += "case WHEN  nvl( t35.firmnumber,'') <>'' then to_char( t35.entereddate,'dd/mm/yyyy') else '' END   AS LIMITLD ,";
                        lcSqlstatement += "case WHEN  nvl( t36.custserialno,'') <>'' then 'Yes' else 'No' END   AS EXPIRY,";
                        lcSqlstatement += "case WHEN  nvl( t37.custserialno,'') <>'' then to_char( t37.entreddate,'dd/mm/yyyy') else '' END AS EXPIRYLD ,";
                        lcSqlstatement += "case WHEN  nvl( t38.custserialno,'') <>'' then 'Yes' else 'No' END   AS UCC,";
                        lcSqlstatement += "case WHEN  nvl( t39.firmnumber,'') <>'' then to_char( t39.entereddate,'dd/mm/yyyy') else '' END   AS UCCLD ,";
                        lcSqlstatement += "case WHEN  nvl( t40.custserialno,'') <>'' then 'Yes' else 'No' END   AS MOU,";
                        lcSqlstatement += "case WHEN  nvl( t41.custserialno,'') <>'' then to_char( t41.entreddate,'dd/mm/yyyy') else '' END   AS MOULD ,";
                        lcSqlstatement += "case WHEN  nvl( t42.custserialno,'') <>'' then 'Yes' else 'No' END   AS EB,";
                        lcSqlstatement += "case WHEN  nvl( t43.custserialno,'') <>'' then to_char( t43.entreddate,'dd/mm/yyyy') else '' END   AS EBLD,";
                        lcSqlstatement += "case WHEN  nvl( t44.custserialno,'') <>'' then 'Yes' else 'No' END   AS DEMAT,";
                        lcSqlstatement += "case WHEN  nvl( t45.firmnumber,'') <>'' then to_char( t45.entereddate,'dd/mm/yyyy') else '' END   AS DEMATLD ,";
                        lcSqlstatement += "case WHEN  nvl( t46.custserialno,'') <>'' then 'Yes' else 'No' END   AS CDSL,";
                        lcSqlstatement += "case WHEN  nvl( t47.firmnumber,'') <>'' then to_char( t47.entereddate,'dd/mm/yyyy') else '' END   AS CDSLLD ,";
                        lcSqlstatement += "case WHEN  nvl(t48.custserialno,'')  <>'' then 'Yes' else 'No' END   AS WELCOME,";
                        lcSqlstatement += "case WHEN  nvl(t49.firmnumber,'')  <>'' then to_char(t49.entereddate,'dd/mm/yyyy') else '' END   AS WELCOMELD,";
                        lcSqlstatement += "case WHEN  nvl(t50.custserialno,'')  <>'' then 'Yes' else 'No' END   AS AGREEMENT,";
                        lcSqlstatement += "case WHEN  nvl(t51.firmnumber,'')  <>'' then to_char(t51.entereddate,'dd/mm/yyyy') else '' END   AS AGREEMENTLD,";
                        lcSqlstatement += "case WHEN  nvl(t52.custserialno,'')  <>'' then 'Yes' else 'No' END   AS NSEACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t53.firmnumber,'')  <>'' then to_char(t53.entereddate,'dd/mm/yyyy') else '' END   AS NSEACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t54.custserialno,'')  <>'' then 'Yes' else 'No' END   AS BSEACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t55.firmnumber,'')  <>'' then to_char(t55.entereddate,'dd/mm/yyyy') else '' END   AS BSEACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t56.custserialno,'')  <>'' then 'Yes' else 'No' END   AS MCXACTIVATE,";
                        lcSqlstatement += "case WHEN  nvl(t57.firmnumber,'')  <>'' then to_char(t57.entereddate,'dd/mm/yyyy') else '' END   AS MCXACTIVATELD,";
                        lcSqlstatement += "case WHEN  nvl(t58.custserialno,'')  <>'' then 'Yes' else 'No' END   AS SCORE,";
                        lcSqlstatement += "case WHEN  nvl(t59.firmnumber,'')  <>'' then to_char(t59.entereddate,'dd/mm/yyyy') else '' END   AS SCORELD ";
                        lcSqlstatement += "from ";
                        // Here c is the status table itself rather than a filtered dealer set. The
                        // WHERE clause at the end limits it to rows whose dealersrno is a parent
                        // of a NEW row for a listed dealer.
                        lcSqlstatement += "msajag.recteddf_bp_dealag c ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        // t1 gives the highest NEW serial for each parent among the listed dealer
                        // codes and is matched to c through dealersrno. Every later join keys on
                        // t1.custserialno, so the steps are looked up under that NEW serial rather
                        // than under a c column.
                        lcSqlstatement += "SELECT max(custserialno) as custserialno,  parentsrno O_PARENTSRNO FROM ";
                        lcSqlstatement += "msajag.recteddf_bp_dealag b WHERE type = 'NEW' and dealercode in (" + lcGetDealer + ") group by parentsrno ";
                        lcSqlstatement += ")t1 ";
                        lcSqlstatement += "on c.dealersrno = t1.O_PARENTSRNO ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, parentsrno O_PARENTSRNO2 from msajag.recteddf_bp_dealag where type = 'KYC' group by parentsrno ";
                        lcSqlstatement += ")t2 ";
                        lcSqlstatement += "on t1.custserialno = t2.O_PARENTSRNO2 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO3, max(custserialno) as serialno from msajag.recteddf_bp_dealag  where type = 'DATAENTRY' group by parentsrno ";
                        lcSqlstatement += ")t3 ";
                        lcSqlstatement += "on t1.custserialno = t3.O_PARENTSRNO3 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO4, min(custserialno) as serialno2 from msajag.recteddf_bp_dealag  where type = 'ECIP' group by parentsrno ";
                        lcSqlstatement += ")t4 ";
                        lcSqlstatement += "on t1.custserialno = t4.O_PARENTSRNO4 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   approvedon approvedon, parentsrno O_PARENTSRNO5 from msajag.recteddf_bp_dealag where type = 'ECIP_CHK' group by parentsrno  order by branchcode, name desc ";
                        lcSqlstatement += ")t5 ";
                        lcSqlstatement += "on t1.custserialno = t5.O_PARENTSRNO5 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, parentsrno O_PARENTSRNO6, custserialno as serialno3 from msajag.recteddf_bp_dealag where type = 'AMEND' group by parentsrno ";
                        lcSqlstatement += ")t6 ";
                        lcSqlstatement += "on t1.custserialno = t6.O_PARENTSRNO6 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,parentsrno O_PARENTSRNO7 from msajag.recteddf_bp_dealag where type = 'AMEND_CHK' group by parentsrno ";
                        lcSqlstatement += ")t7 ";
                        lcSqlstatement += "on t1.custserialno = t7.O_PARENTSRNO7 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO8, max(custserialno) as serialno5 from msajag.recteddf_bp_dealag where substr(type,1,9) = 'SIGNATURE' group by parentsrno ";
                        lcSqlstatement += ")t8 ";
                        lcSqlstatement += "on t1.custserialno = t8.O_PARENTSRNO8 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, parentsrno  O_PARENTSRNO9 from msajag.recteddf_bp_dealag where substr(type, 1,13) = 'SIGNATURE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t9 ";
                        lcSqlstatement += "on t1.custserialno = t9.O_PARENTSRNO9 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, type type, parentsrno O_PARENTSRNO10 from msajag.recteddf_bp_dealag where type = 'INITIAL' group by parentsrno ";
                        lcSqlstatement += ")t10 ";
                        lcSqlstatement += "on t1.custserialno = t10.O_PARENTSRNO10 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   entryon, type, parentsrno O_PARENTSRNO11 from msajag.recteddf_bp_dealag where type = 'INITIAL_CHK' group by parentsrno order by name, branchcode desc ";
                        lcSqlstatement += ")t11 ";
                        lcSqlstatement += "on t1.custserialno = t11.O_PARENTSRNO11 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO12 from msajag.recteddf_bp_dealag where type = 'BANKHO' group by parentsrno ";
                        lcSqlstatement += ")t12 ";
                        lcSqlstatement += "on t1.custserialno = t12.O_PARENTSRNO12 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO13 from msajag.recteddf_bp_dealag where type = 'BANKHO_CHK' group by parentsrno ";
                        lcSqlstatement += ")t13 ";
                        lcSqlstatement += "on t1.custserialno = t13.O_PARENTSRNO13 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO14 from msajag.recteddf_bp_dealag where type = 'ACCOUNT' group by parentsrno ";
                        lcSqlstatement += ")t14 ";
                        lcSqlstatement += "on t1.custserialno = t14.O_PARENTSRNO14 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO15 from msajag.recteddf_bp_dealag where type = 'ACCOUNT_CHK' group by parentsrno ";
                        lcSqlstatement += ")t15 ";
                        lcSqlstatement += "on t1.custserialno = t15.O_PARENTSRNO15 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO16 from msajag.recteddf_bp_dealag where type = 'BANKMANDATE' group by parentsrno ";
                        lcSqlstatement += ")t16 ";
                        lcSqlstatement += "on t1.custserialno = t16.O_PARENTSRNO16 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, max(entryon) as entryon,   parentsrno O_PARENTSRNO17 from msajag.recteddf_bp_dealag where type = 'BANKMANDATE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t17 ";
                        // t17 is tied to t16 on both the NEW serial and custserialno. A
                        // BANKMANDATE_CHK row counts only when its lowest serial equals t16's
                        // lowest BANKMANDATE serial.
                        lcSqlstatement += "on t1.custserialno = t17.O_PARENTSRNO17 and t16.custserialno = t17.custserialno ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO18 from msajag.recteddf_bp_dealag where type = 'CML' group by parentsrno ";
                        lcSqlstatement += ")t18 ";
                        lcSqlstatement += "on t1.custserialno = t18.O_PARENTSRNO18 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO19 from msajag.recteddf_bp_dealag where type = 'CML_CHK'  group by parentsrno ";
                        lcSqlstatement += ")t19 ";
                        lcSqlstatement += "on t1.custserialno = t19.O_PARENTSRNO19 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,  parentsrno O_PARENTSRNO20 from msajag.recteddf_bp_dealag where type = 'MARGIN' group by parentsrno ";
                        lcSqlstatement += ")t20 ";
                        lcSqlstatement += "on t1.custserialno = t20.O_PARENTSRNO20 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, parentsrno O_PARENTSRNO21  from msajag.recteddf_bp_dealag where type = 'MARGIN_CHK' group by parentsrno ";
                        lcSqlstatement += ")t21 ";
                        lcSqlstatement += "on t1.custserialno = t21.O_PARENTSRNO21 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO22 from msajag.recteddf_bp_dealag where type = 'SPLRATECMDTY' group by parentsrno ";
                        lcSqlstatement += ")t22 ";
                        lcSqlstatement += "on t1.custserialno = t22.O_PARENTSRNO22 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO23 from msajag.recteddf_bp_dealag where type = 'SPLRATECMDTY_CHK' group by parentsrno ";
                        lcSqlstatement += ")t23 ";
                        lcSqlstatement += "on t1.custserialno = t23.O_PARENTSRNO23 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO24 from msajag.recteddf_bp_dealag where type = 'RBI' group by parentsrno ";
                        lcSqlstatement += ")t24 ";
                        lcSqlstatement += "on t1.custserialno = t24.O_PARENTSRNO24 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO25 from msajag.recteddf_bp_dealag where type = 'RBI_CHK' group by parentsrno ";
                        lcSqlstatement += ")t25 ";
                        lcSqlstatement += "on t1.custserialno = t25.O_PARENTSRNO25 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO26 from msajag.recteddf_bp_dealag where type = 'NOTICE' group by parentsrno ";
                        lcSqlstatement += ")t26 ";
                        lcSqlstatement += "on t1.custserialno = t26.O_PARENTSRNO26 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO27 from msajag.recteddf_bp_dealag where type = 'NOTICE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t27 ";
                        lcSqlstatement += "on t1.custserialno = t27.O_PARENTSRNO27 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(ContactCentrlidNew) as ContactCentrlidNew,max(ContactCentrlidNew) as serialno13, parentsrno O_PARENTSRNO28 from msajag.recteddf_bp_dealag where type = 'SELFIES'GROUP BY parentsrno ";
                        lcSqlstatement += ")t28 ";
                        lcSqlstatement += "on t1.custserialno = t28.O_PARENTSRNO28 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno)as custserialno, parentsrno O_PARENTSRNO29 from msajag.recteddf_bp_dealag where type = 'SELFIES_CHK'group by parentsrno ";
                        lcSqlstatement += ")t29 ";
                        lcSqlstatement += "on t1.custserialno = t29.O_PARENTSRNO29 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO30 from msajag.recteddf_bp_dealag where type = 'EUIN' group by parentsrno ";
                        lcSqlstatement += ")t30 ";
                        lcSqlstatement += "on t1.custserialno = t30.O_PARENTSRNO30 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO31 from msajag.recteddf_bp_dealag where type = 'EUIN_CHK' group by parentsrno ";
                        lcSqlstatement += ")t31 ";
                        lcSqlstatement += "on t1.custserialno = t31.O_PARENTSRNO31 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO32 from msajag.recteddf_bp_dealag where type = 'NSDL' group by parentsrno ";
                        lcSqlstatement += ")t32 ";
                        lcSqlstatement += "on t1.custserialno = t32.O_PARENTSRNO32 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO33 from msajag.recteddf_bp_dealag where type = 'NSDL_CHK' group by parentsrno ";
                        lcSqlstatement += ")t33 ";
                        lcSqlstatement += "on t1.custserialno = t33.O_PARENTSRNO33 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   creditlimit creditlimit, parentsrno O_PARENTSRNO34 from msajag.recteddf_bp_dealag where type = 'LIMIT' group by parentsrno ";
                        lcSqlstatement += ")t34 ";
                        lcSqlstatement += "on t1.custserialno = t34.O_PARENTSRNO34 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        // t35 is grouped by custserialno as well as parentsrno. It is joined to
                        // t34 by serial alone, with no parent key in the join condition.
                        lcSqlstatement += "select min(custserialno) as custserialno,   custserialno,   parentsrno O_PARENTSRNO35 from msajag.recteddf_bp_dealag where type = 'LIMIT_CHK' group by custserialno, parentsrno order by branchcode, name desc ";
                        lcSqlstatement += ")t35 ";
                        lcSqlstatement += "on t34.custserialno = t35.custserialno ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(entereddate) as entereddate, parentsrno O_PARENTSRNO36 from msajag.recteddf_bp_dealag where type = 'EXPIRY' group by parentsrno ";
                        lcSqlstatement += ")t36 ";
                        lcSqlstatement += "on t1.custserialno = t36.O_PARENTSRNO36 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(entereddate)as entereddate,   parentsrno O_PARENTSRNO37 from msajag.recteddf_bp_dealag where type = 'EXPIRY_CHK' group by parentsrno order by branchcode ";
                        lcSqlstatement += ")t37 ";
                        // EXPIRY_CHK is paired with EXPIRY on the date as well as the NEW serial.
                        // The earliest EXPIRY_CHK date must equal the latest EXPIRY date for the
                        // row to match.
                        lcSqlstatement += "on t36.entereddate = t37.entereddate and t1.custserialno = t37.O_PARENTSRNO37 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, max(entereddate) as entereddate,   parentsrno O_PARENTSRNO38 from msajag.recteddf_bp_dealag where type = 'UCC' group by parentsrno ";
                        lcSqlstatement += ")t38 ";
                        lcSqlstatement += "on t1.custserialno = t38.O_PARENTSRNO38 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   assignedip, entereddate, parentsrno O_PARENTSRNO39 from msajag.recteddf_bp_dealag where type = 'UCC_CHK' group by parentsrno, assignedip, entereddate ";
                        lcSqlstatement += ")t39 ";
                        // t39 must match t38 on date as well as on the NEW serial. Because t39 is
                        // grouped by assignedip and entereddate too, several t39 rows can carry
                        // the same date.
                        lcSqlstatement += "on t1.custserialno = t39.O_PARENTSRNO39 and t38.entereddate = t39.entereddate ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, max(entereddate) as entereddate, parentsrno O_PARENTSRNO40 from msajag.recteddf_bp_dealag where type = 'MOU' group by parentsrno ";
                        lcSqlstatement += ")t40 ";
                        lcSqlstatement += "on t1.custserialno = t40.O_PARENTSRNO40 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, entereddate entereddate, parentsrno O_PARENTSRNO41 from msajag.recteddf_bp_dealag where type = 'MOU_CHK' group by parentsrno ";
                        lcSqlstatement += ")t41 ";
                        // MOU_CHK is matched on the NEW serial and on t40's latest MOU
                        // entereddate, in the same way as UCC_CHK above.
                        lcSqlstatement += "on t1.custserialno = t41.O_PARENTSRNO41 and t40.entereddate = t41.entereddate ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, max(entereddate) as entereddate, parentsrno O_PARENTSRNO42 from msajag.recteddf_bp_dealag where type = 'EB' group by parentsrno ";
                        lcSqlstatement += ")t42 ";
                        lcSqlstatement += "on t1.custserialno = t42.O_PARENTSRNO42 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,    parentsrno O_PARENTSRNO43 from msajag.recteddf_bp_dealag where type = 'EB_CHK' group by parentsrno ";
                        lcSqlstatement += ")t43 ";
                        lcSqlstatement += "on t1.custserialno = t43.O_PARENTSRNO43 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO44 from msajag.recteddf_bp_dealag where type = 'DEMAT' group by parentsrno ";
                        lcSqlstatement += ")t44 ";
                        lcSqlstatement += "on t1.custserialno = t44.O_PARENTSRNO44 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno, min(entereddate) as entereddate,   parentsrno O_PARENTSRNO45 from msajag.recteddf_bp_dealag where type = 'DEMAT_CHK' group by parentsrno order by branchcode ";
                        lcSqlstatement += ")t45 ";
                        lcSqlstatement += "on t44.entereddate = t45.entereddate and t1.custserialno = t45.O_PARENTSRNO45 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,  parentsrno O_PARENTSRNO46 from msajag.recteddf_bp_dealag where type = 'CDSL' group by parentsrno ";
                        lcSqlstatement += ")t46 ";
                        lcSqlstatement += "on t1.custserialno = t46.O_PARENTSRNO46 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO47 from msajag.recteddf_bp_dealag where type = 'CDSL_CHK' group by parentsrno order by branchcode ";
                        lcSqlstatement += ")t47 ";
                        lcSqlstatement += "on t1.custserialno = t47.O_PARENTSRNO47 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, max(custserialno) as serialno, parentsrno O_PARENTSRNO48 from msajag.recteddf_bp_dealag where type = 'WELCOME' group by parentsrno ";
                        lcSqlstatement += ")t48 ";
                        lcSqlstatement += "on t1.custserialno = t48.O_PARENTSRNO48 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,  'WELCOME_CHK' as type, max(entereddate) as enteredby, parentsrno O_PARENTSRNO49 from msajag.recteddf_bp_dealag where type = 'WELCOME_CHK' group by parentsrno ";
                        lcSqlstatement += ")t49 ";
                        lcSqlstatement += "on t1.custserialno = t49.O_PARENTSRNO49 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno, max(custserialno) as serialno, parentsrno O_PARENTSRNO50 from msajag.recteddf_bp_dealag where type = 'AGREEMENT' group by parentsrno ";
                        lcSqlstatement += ")t50 ";
                        lcSqlstatement += "on t1.custserialno = t50.O_PARENTSRNO50 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,  'AGREEMENT_CHK' as type, max(entereddate) as enteredby, parentsrno O_PARENTSRNO51 from msajag.recteddf_bp_dealag where type = 'AGREEMENT_CHK' group by parentsrno ";
                        lcSqlstatement += ")t51 ";
                        lcSqlstatement += "on t1.custserialno = t51.O_PARENTSRNO51 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO52 from msajag.recteddf_bp_dealag where type = 'NSEACTIVATE' group by parentsrno ";
                        lcSqlstatement += ")t52 ";
                        lcSqlstatement += "on t1.custserialno = t52.O_PARENTSRNO52 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO53 from msajag.recteddf_bp_dealag where type = 'NSEACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t53 ";
                        lcSqlstatement += "on t1.custserialno = t53.O_PARENTSRNO53 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO54 from msajag.recteddf_bp_dealag where type = 'BSEACTIVATE' group by parentsrno ";
                        lcSqlstatement += ")t54 ";
                        lcSqlstatement += "on t1.custserialno = t54.O_PARENTSRNO54 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO55 from msajag.recteddf_bp_dealag where type = 'BSEACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t55 ";
                        lcSqlstatement += "on t1.custserialno = t55.O_PARENTSRNO55 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO56 from msajag.recteddf_bp_dealag where type = 'MCXACTIVATE' group by parentsrno ";
                        lcSqlstatement += ")t56 ";
                        lcSqlstatement += "on t1.custserialno = t56.O_PARENTSRNO56 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO57 from msajag.recteddf_bp_dealag where type = 'MCXACTIVATE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t57 ";
                        lcSqlstatement += "on t1.custserialno = t57.O_PARENTSRNO57 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select max(custserialno) as custserialno,   parentsrno O_PARENTSRNO58 from msajag.recteddf_bp_dealag where type = 'SCORE' group by parentsrno ";
                        lcSqlstatement += ")t58 ";
                        lcSqlstatement += "on t1.custserialno = t58.O_PARENTSRNO58 ";

                        lcSqlstatement += "left join ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select min(custserialno) as custserialno,   parentsrno O_PARENTSRNO59 from msajag.recteddf_bp_dealag where type = 'SCORE_CHK' group by parentsrno ";
                        lcSqlstatement += ")t59 ";
                        lcSqlstatement += "on t1.custserialno = t59.O_PARENTSRNO59 ";

                        // The same dealer list appears here a second time, after its use in t1. If
                        // the filter changes, both copies must change together, or t1 and the base
                        // rows will be limited to different dealers.
                        lcSqlstatement += "where ";
                        lcSqlstatement += "c.dealersrno in ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select parentsrno from msajag.recteddf_bp_dealag where type = 'NEW' and dealercode in (" + lcGetDealer + ") ";
                        lcSqlstatement += ")  ";

                        // Sorts by branchcode ascending and then by name descending.
                        lcSqlstatement += "order by branchcode, name desc ";
                        break;

                    case 3:
                        // Case 3 reads EXCEKYCINWARddd together with LEGAL, TRADENEW and reports,
                        // none of them under msajag. Neither lcGetDealer nor gcFirmnumber appears
                        // in it, so its result does not depend on the branch-dependent list built
                        // earlier.
                        lcSqlstatement += "select c.custserialno, kycchk.dealserialno, l.dealserialno, s.dealserialno, b.dealserialno, test.dealserialno,  ";
                        lcSqlstatement += "alternatemaillegal, alternatemailtrade, alternatemailreports, alternatemailmargin, ";
                        lcSqlstatement += "alternatemailmisc, alternatemaildp, alternatemailethod, kycchk.serialnoreacted1, ";
                        lcSqlstatement += "l.serialnoreacted2, s.serialnoreacted3, b.serialnoreacted4, test.serialnoreacted5, ";
                        lcSqlstatement += "c.branchcode, ";

                        // Rownumber is numbered in username order, while the final sort is by
                        // branchcode and then username descending. The numbers therefore need not
                        // run in sequence.
                        lcSqlstatement += "ROW_NUMBER() OVER (ORDER BY username) AS Rownumber,";
                        // KYC is a nested CASE. The outer test checks whether any of several
                        // joined columns is non-empty and otherwise yields StandAlone. The inner
                        // test then decides Yes or No from test.custserialno alone.
                        lcSqlstatement += "case when nvl(test.custserialno,'')<>'' or nvl(s.custserialno,'')<>'' or nvl(b.custserialno,'')<>'' ";
                        lcSqlstatement += "or nvl(l.custserialno,'')<>'' or nvl(s.custserialno,'')<>'' or nvl(kycchk.custserialno,'')<>'' ";
                        lcSqlstatement += "or nvl(caa.custserialno,'')<>'' or nvl(ca.custserialno,'')<> '' ";
                        lcSqlstatement += "then case when nvl(test.custserialno,'')<>'' then 'Yes' else 'No' END ";
                        lcSqlstatement += "else 'StandAlone' END AS KYC, ";
                        lcSqlstatement += "l.custserialno as Legal, l.entereddatetime as LegalLD, ";
                        // Trade1, Trade2, Margins, Misc, DP and Ethod all take s.custserialno, and
                        // their LD columns take s date columns. The same TRADENEW value therefore
                        // appears under several names.
                        lcSqlstatement += "s.custserialno as Trade1, s.entereddatetime1 as TradeLD1, ";
                        lcSqlstatement += "s.custserialno as Trade2, s.entereddatetime2 as TradeLD2,";
                        lcSqlstatement += "case when nvl(b.custserialno,'')<>'' or nvl(s.custserialno,'')<>'' then 'Yes' else 'No' END AS Reports, ";
                        lcSqlstatement += "s.entereddatetime as ReportsLD,";
                        lcSqlstatement += "s.custserialno as Margins, s.entereddatetime as MarginsLD, ";
                        lcSqlstatement += "s.custserialno as Misc, s.entereddatetime as MiscLD, ";
                        lcSqlstatement += "s.custserialno as DP, s.entereddatetime as DPLD, s.custserialno as Ethod, s.entereddatetime as EthodLD, ";
                        lcSqlstatement += "case when nvl(ca.custserialno,'')<>''  then 'Yes' else 'No' END AS LimitPaymIN, ";
                        lcSqlstatement += "ca.entereddatetime as LimitPaymINLD, ";
                        lcSqlstatement += "case when nvl(caa.custserialno,'')<>'' then 'Yes' else 'No' END AS LimitPaymOUT, ";
                        lcSqlstatement += "caa.entereddatetime as LimitPaymOUTLD, ";
                        lcSqlstatement += "username as username ";
                        lcSqlstatement += "from ";
                        lcSqlstatement += "EXCEKYCINWARddd c ";
                        lcSqlstatement += "left outer join (";
                        // kycchk gives, for each deal serial, the customer serials of rows with
                        // REACTED = 'KYC' that also appear among rows with a non-empty
                        // entereddatetime and a deal serial. Using distinct keeps repeated pairs
                        // from repeating c rows.
                        lcSqlstatement += "select distinct dealserialno, custserialno as serialnoREACTED1 from EXCEKYCINWARddd ";
                        lcSqlstatement += "where custserialno in ";
                        lcSqlstatement += "(select custserialno from EXCEKYCINWARddd where nvl(entereddatetime,'') <> '' and REACTED = 'KYC' and dealserialno is not null) ";
                        lcSqlstatement += "and REACTED = 'KYC' ";
                        lcSqlstatement += ") kycchk on c.dealserialno = kycchk.dealserialno ";
                        lcSqlstatement += "left outer join ";
                        // LEGAL and TRADENEW are joined on kycchk.serialnoreacted1. When kycchk
                        // has no row for a deal serial, both joins find nothing and their columns
                        // are null.
                        lcSqlstatement += "LEGAL l on l.custserialno = kycchk.serialnoreacted1 ";
                        lcSqlstatement += "left outer join ";
                        lcSqlstatement += "TRADENEW s  on s.custserialno = kycchk.serialnoreacted1  ";
                        lcSqlstatement += "left outer join ";
                        lcSqlstatement += "( ";
                        // b is grouped by custserialno and dealserialno, so a customer serial
                        // linked to several deal serials yields one row for each, and each repeats
                        // the c row.
                        lcSqlstatement += "select max(custserialno) as serialnoreacted4, dealserialno, custserialno as custserialno from reports ";
                        lcSqlstatement += "where custserialno in ";
                        lcSqlstatement += "(select distinct custserialno from reports where nvl(entereddatetime,'') <> '' and dealserialno is not null) group by custserialno, dealserialno ";
                        lcSqlstatement += ") b on b.custserialno = kycchk.serialnoreacted1 ";
                        lcSqlstatement += "left outer join ";
                        lcSqlstatement += "( ";
                        // test mirrors kycchk but keeps rows with REACTED = 'REACTED'. It is
                        // joined to c on dealserialno.
                        lcSqlstatement += "select distinct dealserialno, custserialno as serialnoreacted5 from EXCEKYCINWARddd ";
                        lcSqlstatement += "where custserialno in ";
                        lcSqlstatement += "( ";
                        lcSqlstatement += "select custserialno from EXCEKYCINWARddd where nvl(entereddatetime,'') <> '' and dealserialno is not null ";
                        lcSqlstatement += ") and REACTED = 'REACTED' ";
                        lcSqlstatement += ") test on c.dealserialno = test.dealserialno ";
                        // Sorts by branchcode ascending and then by username descending.
                        lcSqlstatement += "order by branchcode, username desc ";
                        break;
                }
                // The adapter is kept on loVelmera, so it outlives this call. Fill is given a
                // connection that is already open, so ADO.NET leaves it open afterwards; that is
                // why the close below has to be done by hand.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstatement, loVelmera.gcConn);
                // Fill adds one row to dataTable for each result row. An Oracle error, including
                // one caused by an empty statement from an unknown selection, jumps to the catch,
                // and the caller then gets null rather than a partly filled table.
                loVelmera.moDataadapter.Fill(dataTable);
                // gcErrormessage also carries the success text; for example, 12 rows give Rows
                // Fetched - 12. A non-empty message alone therefore does not mean the call failed;
                // the null return is the failure signal.
                loVelmera.gcErrormessage = "Rows Fetched - " + dataTable.Rows.Count.ToString();
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return dataTable;
            }
            catch (Exception loException)
            {
                string lcStartposition;
                lcStartposition = string.Empty;
                // Finds the first run of digits anywhere in the stack trace text. When there is
                // none, lcStartposition stays empty and the message ends with an empty line-number
                // field.
                if (Regex.IsMatch(loException.StackTrace, "\\d+"))
                {
                    // A match at index 0 is skipped, so lcStartposition stays empty in that case
                    // too.
                    if (Regex.Match(loException.StackTrace, "\\d+").Index > 0)
                    {
                        // Keeps the trace text from six characters past the start of the first
                        // digit run to the end. For example, a run starting at index 40 keeps the
                        // text from index 46 onward.
                        lcStartposition = loException.StackTrace.Substring(Regex.Match(loException.StackTrace, "\\d+").Index + 6);
                    }
                }
                // The message has two lines: the exception text, then the method name and the
                // trace fragment. GetCurrentMethod runs inside this method, so the name written is
                // getSubbrokeragecheck.
                loVelmera.gcErrormessage = "Error is :" + loException.Message + System.Environment.NewLine + "Method name is :" + MethodBase.GetCurrentMethod().Name + " . Error Line number is : " + lcStartposition;
                // The log entry receives the full stack trace, the composed message, the firm
                // number and lcSqlstatement. The SQL is whatever had been built when the failure
                // happened, which is empty text before the switch is reached.
                loVelmera.WriteToErrorLog("Errorlocation", loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "Error Logs", lcSqlstatement);
                // Closing here means a failed query leaves gcConn closed, just as the success path
                // does. The caller must reopen the connection before calling again.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Null is the only failure signal returned to the caller. The reason is found in
                // gcErrormessage.
                return null;
            }
        }
        #endregion
    }
}
