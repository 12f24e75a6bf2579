/*
 * Builds and runs one of several Oracle voucher queries, for cash/journal, receipt/payment or
 * cash-journal listings, and returns the rows as a DataTable. getVoucherdetails first checks
 * process bitness and the connection held in loVelmera. It then composes SQL text from a branch
 * filter, a date range, an optional voucher-number range and caller-supplied fragments, choosing
 * tables and columns by tnAngleselection. After filling the table through loVelmera's adapter, it
 * rewrites four code columns in each row, passing them through getDecryptedcode when the row's
 * lock flag is 1. On an exception it sets loVelmera.gcErrormessage, closes the connection, writes
 * an error log entry and returns null, while getQuotedvalue doubles apostrophes in values placed
 * inside quoted literals.
 */
using System;
using System.Linq;
using System.Data;

using Oracle.ManagedDataAccess.Client;

namespace cashandjournal
{
    public partial class cashjournal
    {

        /// <summary>
        /// Returns null whenever it has set loVelmera.gcErrormessage, and otherwise a table that
        /// may have zero rows. tnAngleselection picks the query: 1 and 2 read CASH or JOURNAL
        /// customer vouchers against ANGLEMASTER, 3 reads RECEIPT and PAYMENT postings against
        /// FINANCIALMASTER, and 4 reads CASH vouchers joined to VOUCHERPOSTINGMASTER. tcMainstring,
        /// and tcSubstring in selection 3 only, are appended as raw SQL directly after other
        /// conditions, so they must start with a connective such as "and". loVelmera.gcConn must
        /// already be open, and a successful call leaves it open.
        /// </summary>
        public DataTable getVoucherdetails(int tnAngleselection, string tcMainstring, string tcSubstring, string tcBackend, DateTime tdStartdate, DateTime tdEnddate, int tnDatasessionid, Velmera.ldclasslibrary loVelmera, int tnEntirevoucher, string tcStartvoucherno, string tcEndvoucherno, string tcClientfilter, string tcStartclientcode, string tcEndclientcode, string tcStartclientname, string tcEndclientname)
        {
            int lnCounter;
            int lnSi;
            string lcBranchfilter;
            string lcQuery = string.Empty;
            string lcFilterstring;
            string lcSortmethod;
            string lcVouchermode;
            string lcAnglecode;
            string lcSortfilter;
            string lcRelationshipcode;
            string lcIntroducercode;
            string lcTeamleadercode;
            DataTable loDatatable;




            lcQuery = String.Empty;

            try
            {
                // Only a 64-bit OS triggers the process check, so on a 32-bit OS the call carries
                // on. A 32-bit process on a 64-bit OS closes an open connection before returning
                // null.
                if (Environment.Is64BitOperatingSystem == true)
                {
                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "File can't be run under 32Bit Process";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // Unlike the bitness failure, this path returns null without touching the
                // connection.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Self Communication Failed - Please restart the Packaga";
                    return null;
                }

                // The branch filter stays empty unless gcBranchid starts with "H" and is not
                // exactly "HO". An empty gcBranchid makes Substring throw, and the catch below
                // turns that into a null return with the error text set.
                lcBranchfilter = string.Empty;
                if ((loVelmera.gcBranchid.Substring(0, 1) == "H"))
                {
                    if ((loVelmera.gcBranchid != "HO"))
                    {
                        // With gnSubho set to 1, the filter ORs together one equality per entry of
                        // gaSubbranchho. The alias is A for selections 1, 2 and 4 and D otherwise,
                        // and in selection 3 the D alias is FINANCIALMASTER.
                        if ((loVelmera.gnSubho == 1))
                        {
                            lcBranchfilter = " and (";
                            // Each pass looks ahead one entry: a non-blank next entry adds " OR ",
                            // and a blank one closes the group and ends the loop. Example:
                            // {"B1","B2",""} gives " and ( A.ANGLEBRANCHID = 'B1'   OR
                            // A.ANGLEBRANCHID = 'B2'  )", closed and broken off at index 1 because
                            // index 2 is blank.
                            for (lnCounter = 0; lnCounter <= loVelmera.gaSubbranchho.Length - 1; lnCounter++)
                            {
                                if ((tnAngleselection == 1) || (tnAngleselection == 2) || (tnAngleselection == 4))
                                {

                                    lcBranchfilter = lcBranchfilter + " A.ANGLEBRANCHID = '" + loVelmera.gaSubbranchho[lnCounter] + "'  ";

                                }
                                else
                                {
                                    lcBranchfilter = lcBranchfilter + " D.ANGLEBRANCHID = '" + loVelmera.gaSubbranchho[lnCounter] + "'  ";
                                }

                                if (((lnCounter + 1) <= (loVelmera.gaSubbranchho.Length - 1)))
                                {
                                    if (!(loVelmera.gaSubbranchho[lnCounter + 1].Trim() == string.Empty))
                                    {
                                        lcBranchfilter += " OR ";
                                    }
                                    else
                                    {
                                        lcBranchfilter += @")";
                                        break;
                                    }
                                }

                            }

                            // The group is still open here when the loop reached the last element
                            // without meeting a blank look-ahead, as with {"B1","B2"}. This adds
                            // the ")" that the break path would otherwise have added.
                            if (!lcBranchfilter.EndsWith(")"))
                            {
                                lcBranchfilter += @")";
                            }

                            // If any one of these eight flags is 1, a second parenthesized group
                            // over gaSubbranchcode is added and joined to the branch group by
                            // "and". A row must then match both a listed branch and a listed code.
                            if ((((((((loVelmera.gnFamilyfilter == 1) || (loVelmera.gnSubFamilyfilter == 1)) || (loVelmera.gnDealerfilter == 1)) || (loVelmera.gnTeamleaderfilter == 1)) || (loVelmera.gnIntroducerfilter == 1)) || (loVelmera.gnRelationshipfilter == 1)) || (loVelmera.gnCurDealerfilter == 1)) || (loVelmera.gnCrossdealerfilter == 1))
                            {
                                lcBranchfilter += " and (";
                                for (lnCounter = 0; lnCounter <= loVelmera.gaSubbranchcode.Length - 1; lnCounter++)
                                {

                                    // The first flag set, in this order, decides the column:
                                    // family, subfamily, dealer, current dealer, cross dealer,
                                    // team leader, introducer. The final else uses
                                    // RELATIONSHIPCODE, and the outer test only lets it be reached
                                    // when gnRelationshipfilter is the flag that is set.
                                    if ((loVelmera.gnFamilyfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.FAMILYCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }

                                    else if ((loVelmera.gnSubFamilyfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.SUBFAMILYCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }
                                    else if ((loVelmera.gnDealerfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.DEALERCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }

                                    else if ((loVelmera.gnCurDealerfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.DEALERCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }

                                    else if ((loVelmera.gnCrossdealerfilter == 1))
                                    {
                                        // Each code here adds two conditions, DEALERCODE or
                                        // CROSSDEALER, joined by OR inside the same group as the
                                        // other codes.
                                        lcBranchfilter = lcBranchfilter + " D.DEALERCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  OR D.CROSSDEALER='" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }
                                    else if ((loVelmera.gnTeamleaderfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.TEAMLEADERCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }
                                    else if ((loVelmera.gnIntroducerfilter == 1))
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.INTRODUCERCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";

                                    }

                                    else
                                    {
                                        lcBranchfilter = lcBranchfilter + " D.RELATIONSHIPCODE = '" + loVelmera.gaSubbranchcode[lnCounter] + "'  ";
                                    }


                                    // This follows the same look-ahead rule as the branch loop. A
                                    // blank next entry closes the group and stops, and the
                                    // EndsWith check below closes it when the array runs out.
                                    if (((lnCounter + 1) <= (loVelmera.gaSubbranchcode.Length - 1)))
                                    {
                                        if (!(loVelmera.gaSubbranchcode[lnCounter + 1].Trim() == string.Empty))
                                        {
                                            lcBranchfilter += " OR ";
                                        }
                                        else
                                        {
                                            lcBranchfilter += @")";
                                            break;
                                        }
                                    }
                                }

                                if (!lcBranchfilter.EndsWith(")"))
                                {
                                    lcBranchfilter += @")";
                                }
                            }


                        }
                        else if ((tnAngleselection == 1) || (tnAngleselection == 2) || (tnAngleselection == 4))
                        {
                            // Without sub-branches, a single equality on gcBranchcode is used (not
                            // gcBranchid), on alias A or D as above.
                            lcBranchfilter = " and A.ANGLEBRANCHID  = '" + loVelmera.gcBranchcode + "'  ";
                        }
                        else
                        {
                            lcBranchfilter = " and D.ANGLEBRANCHID  = '" + loVelmera.gcBranchcode + "'  ";
                        }


                    }
                }

                loDatatable = new DataTable();

                // VOUCHERDATE is compared as text against yyyyMMdd strings, with both ends
                // inclusive. Because that format is fixed-width and runs from year down to day,
                // string order matches date order.
                lcFilterstring = string.Empty;
                if ((tnAngleselection == 1) || (tnAngleselection == 2) || (tnAngleselection == 4))
                {
                    lcFilterstring = " and A.VOUCHERDATE  >= '" + tdStartdate.ToString("yyyyMMdd") + "' and A.VOUCHERDATE <= '" + tdEnddate.ToString("yyyyMMdd") + "' ";
                }
                else
                {
                    lcFilterstring = " and D.VOUCHERDATE  >= '" + tdStartdate.ToString("yyyyMMdd") + "' and D.VOUCHERDATE <= '" + tdEnddate.ToString("yyyyMMdd") + "' ";
                }

                lcSortfilter = string.Empty;
                // A voucher-number range is added only when tnEntirevoucher is 0, and any other
                // value lists all voucher numbers. BETWEEN is inclusive and compares text, so "10"
                // sorts before "9".
                if (tnEntirevoucher == 0)
                {
                    if ((tnAngleselection == 1) || (tnAngleselection == 2) || (tnAngleselection == 4))
                    {
                        lcSortfilter = " and A.VOUCHERNUMBER between '" + getQuotedvalue(tcStartvoucherno) + "' and '" + getQuotedvalue(tcEndvoucherno) + "'  ";
                    }
                    else
                    {
                        lcSortfilter = " and D.VOUCHERNUMBER between '" + getQuotedvalue(tcStartvoucherno) + "' and '" + getQuotedvalue(tcEndvoucherno) + "'  ";
                    }
                }


                // A value outside 1 to 4 matches no case, so lcQuery is still empty when the
                // adapter is built.
                switch (tnAngleselection)
                {
                    //case cash and journal voucher

                    case 1:
                    case 2:

                        // The same word drives both A.LINKMODE and C.VOUCHERMODE in the conditions
                        // below.
                        lcSortmethod = tnAngleselection == 1 ? "CASH" : "JOURNAL";

                        // BILLROWID is always an empty literal. The two sums are taken per GROUP
                        // BY key, so every joined C and E row for that key adds to them.
                        lcQuery = "Select distinct '' as BILLROWID,A.VOUCHERROWID as VOUCHERROWID,B.PARTICULARS AS RECONPARAM,B.PARTICULARSROWID, ";
                        lcQuery += "B.DOCUMENTNUMBER,NVL(B.DOCUMENTDATE,'') AS DOCUMENTDATE, ";
                        lcQuery += "TO_CHAR(TO_DATE(A.VOUCHERDATE),'DD/MM/YYYY') as VOUCHERDATE, ";
                        lcQuery += "A.VOUCHERTYPE,A.PREFIX,A.VOUCHERNUMBER, ";
                        lcQuery += "sum(C.CUSVOULEDGERAMOUNT) as CUSVOULEDGERAMOUNT, ";
                        lcQuery += "sum(E.ALLOCATIONAMOUNT) AS ALLOCATIONAMOUNT, ";
                        lcQuery += "B.BILLNARRATION,A.NARRATION, ";
                        lcQuery += "D.ANGLECODE as REFERENCECODE,D.ANGLEID as REFERENCEID, ";
                        lcQuery += "D.ANGLEDESCID as REFERENCEDESCID,D.ROWMODE, ";
                        lcQuery += "NVL(D.FDASLOCKED,0) as FDASLOCKED, ";
                        lcQuery += "NVL(D.RELATIONSHIPCODE,' ') as RELATIONSHIPCODE, ";
                        lcQuery += "NVL(D.INTRODUCERCODE,' ') as INTRODUCERCODE, ";
                        lcQuery += "NVL(D.TEAMLEADERCODE,' ') as TEAMLEADERCODE, ";
                        lcQuery += "NVL(D.DEALERCODE,' ') as DEALERCODE, ";
                        lcQuery += "NVL(D.FAMILYCODE,' ') as FAMILYCODE, ";
                        lcQuery += "NVL(D.SUBFAMILYCODE,' ') as SUBFAMILYCODE, ";
                        lcQuery += "D.ANGLEBRANCHID as BRANCHID, ";
                        lcQuery += "A.ACTUALVOUCHERROWID, ";
                        // lpad(substr(...,12,16),4,'0') takes VOUCHERROWID from character 12
                        // onward (at most 16 characters) and left-pads it with zeros, or cuts it,
                        // to exactly four characters. For example, a tail of "7" becomes "0007".
                        lcQuery += "lpad(substr(A.VOUCHERROWID,12,16),4,'0') as VTYPEORDER, ";
                        lcQuery += "A.LINKMODE, ";
                        lcQuery += "A.ENTEREDBYFDACODE as ADDEDBYCODE,A.VERIFIEDBYFDACODE as VERIFIEDBYCODE, ";
                        lcQuery += "A.APPROVEDBYFDACODE as APPROVEDBYCODE ";
                        lcQuery += "from CUSTOMERVOUCHERS A,CUSVOUBILLADJUSTMENTDETAILS B ,CUSVOULEDGERPOSTING C, ANGLEMASTER D, ";
                        // The parenthesis opened before D.INSTITUTIONID is closed by the ") " at
                        // the end of the fixed conditions, and the date filter is spliced in right
                        // after the institution test.
                        lcQuery += "CUSVOULEDGERPOSTING E,CUSTOMERVOUCHERS F WHERE (D.INSTITUTIONID = '" + loVelmera.gcFirmnumber + "'  ";
                        lcQuery += lcFilterstring + "and A.LINKMODE = '" + lcSortmethod + "'  ";
                        // F links each voucher A to a parent through LINKPARENTROWID, and the B
                        // rows are those of that parent voucher, not of A itself.
                        lcQuery += "and A.VOUCHERROWID = F.VOUCHERROWID and F.LINKPARENTROWID  = B.VOUCHERROWID and ";
                        lcQuery += "C.VOUCHERROWID = A.VOUCHERROWID and C.ANGLEID = D.ANGLEID ";
                        lcQuery += "and B.ANGLEID = D.ANGLEID ";
                        lcQuery += "and A.FINANCIALYEAR = " + loVelmera.gnFinancialyear + " ";
                        lcQuery += "and E.LINKANGLEID = C.ANGLEID and E.BILLVOUCHERROWID  = C.BILLVOUCHERROWID ";
                        lcQuery += "and E.BILLROWID(+) = C.BILLROWID ";
                        lcQuery += "and E.PARTICULARS = 'POST' ";
                        lcQuery += "and A.CANCEL = 'N' ";
                        lcQuery += "and C.VOUCHERMODE = '" + lcSortmethod + "'  ";
                        lcQuery += "and D.ROWMODE <> 'D' ";
                        // tcMainstring comes right after the closing parenthesis, followed by the
                        // voucher range and then the branch filter, each of which starts with its
                        // own " and".
                        lcQuery += ") " + tcMainstring + lcSortfilter + lcBranchfilter;
                        if (!(string.IsNullOrEmpty(tcClientfilter)))
                        {
                            // Every occurrence of "Q." in the caller's filter becomes "D.", so the
                            // fragment addresses ANGLEMASTER here, while selection 3 maps it to
                            // "A." instead.
                            lcQuery += "and " + tcClientfilter.Replace("Q.", "D.") + "  ";
                        }


                        //added for clientfilter
                        if (!(string.IsNullOrEmpty(tcStartclientcode)))
                        {
                            // The client code range is added only when both ends are given, so a
                            // start with no end adds nothing. Both values pass through
                            // getQuotedvalue.
                            if (!(string.IsNullOrEmpty(tcEndclientcode)))
                            {

                                lcQuery += "and D.ANGLECODE BETWEEN '" + getQuotedvalue(tcStartclientcode) + "' and '" + getQuotedvalue(tcEndclientcode) + "'  ";
                            }
                        }

                        if (!(string.IsNullOrEmpty(tcStartclientname)))
                        {
                            if (!(string.IsNullOrEmpty(tcEndclientname)))
                            {

                                // The same both-ends rule applies to names, compared against
                                // ANGLEDESCID.
                                lcQuery += "and D.ANGLEDESCID BETWEEN '" + getQuotedvalue(tcStartclientname) + "' AND '" + getQuotedvalue(tcEndclientname) + "'  ";
                            }
                        }

                        // The GROUP BY lists every selected column that is not aggregated, which
                        // Oracle requires alongside the two sums.
                        lcQuery += " group by A.VOUCHERROWID,B.PARTICULARS,B.PARTICULARSROWID,B.DOCUMENTNUMBER,B.DOCUMENTDATE,A.VOUCHERDATE,A.VOUCHERTYPE,A.PREFIX,A.VOUCHERNUMBER, ";
                        lcQuery += "B.BILLNARRATION,A.NARRATION,D.ANGLECODE,D.ANGLEID,D.ANGLEDESCID,D.ROWMODE,D.FDASLOCKED,D.RELATIONSHIPCODE,D.INTRODUCERCODE,D.TEAMLEADERCODE,D.DEALERCODE,D.FAMILYCODE,D.SUBFAMILYCODE,D.ANGLEBRANCHID,A.ACTUALVOUCHERROWID,A.LINKMODE,A.ENTEREDBYFDACODE,A.VERIFIEDBYFDACODE,A.APPROVEDBYFDACODE ";
                        // Rows come back ordered by ACTUALVOUCHERROWID. VTYPEORDER is returned but
                        // plays no part in the ordering.
                        lcQuery += "order by A.ACTUALVOUCHERROWID ";

                        break;
                    //Case Receipt and Payment 


                    case 3:
                        {
                            lcQuery = string.Empty;

                            lcQuery += "select '' as BILLROWID,A.VOUCHERROWID as VOUCHERROWID,B.PARTICULARS AS RECONPARAM,B.PARTICULARSROWID, ";
                            lcQuery += "B.DOCUMENTNUMBER,NVL(B.DOCUMENTDATE,'') AS DOCUMENTDATE, ";
                            lcQuery += "TO_CHAR(TO_DATE(A.VOUCHERDATE),'DD/MM/YYYY') as VOUCHERDATE,A.VOUCHERTYPE,A.PREFIX, ";
                            // The amount is debit minus credit for each posting, summed per group,
                            // and the same value fills both amount columns. For example, postings
                            // with debit 500 and credit 200 give 300.
                            lcQuery += "A.VOUCHERNUMBER,sum(C.DEBITAMOUNT + (C.CREDITAMOUNT *-1)) as CUSVOULEDGERAMOUNT, ";
                            lcQuery += "sum(C.DEBITAMOUNT + (C.CREDITAMOUNT *-1)) AS ALLOCATIONAMOUNT, ";
                            // VOUCHERMODE is the constant 'RECEIPT' on every row, payments
                            // included. This selection has no FDASLOCKED, dealer, family or branch
                            // columns, but it adds GDAPASSWORDREQUIRED, which the row loop reads
                            // in their place.
                            lcQuery += "'RECEIPT' as VOUCHERMODE,B.BILLNARRATION,A.NARRATION, ";
                            lcQuery += "D.FINANCIALCODE as REFERENCECODE,D.FINANCIALID as REFERENCEID,D.ROWMODE, ";
                            lcQuery += "NVL(D.GDAPASSWORDREQUIRED,0) as GDAPASSWORDREQUIRED, ";
                            // The three code columns are single spaces so the row loop can read
                            // and trim them like the other selections, and they end up as empty
                            // strings.
                            lcQuery += "' ' as RELATIONSHIPCODE,' ' as INTRODUCERCODE,' ' as TEAMLEADERCODE, ";
                            lcQuery += "A.ACTUALVOUCHERROWID ";
                            lcQuery += "from CUSTOMERVOUCHERS A,CUSVOUBILLADJUSTMENTDETAILS B, ";
                            lcQuery += "CUSVOULEDGERPOSTING C, FINANCIALMASTER D ";
                            lcQuery += "WHERE (A.VOUCHERROWID=C.VOUCHERROWID ";
                            // B is outer-joined on both keys, so postings without adjustment
                            // details still appear, with null B columns.
                            lcQuery += "and B.VOUCHERROWID(+) = C.VOUCHERROWID ";
                            lcQuery += "and B.PARTICULARSROWID(+) = C.PARTICULARSROWID ";
                            lcQuery += "and C.PARTICULARS='FINANCIALLEDGER' ";
                            lcQuery += "and A.CANCEL = 'N' ";
                            lcQuery += "and C.FINANCIALID=D.FINANCIALID ";
                            lcQuery += "and D.ROWMODE <> 'D' ";
                            lcQuery += "and C.FINANCIALID=D.FINANCIALID ";
                            lcQuery += "and A.LINKMODE IN ('RECEIPT','PAYMENT') ";
                            // Postings whose debit plus credit is zero are left out.
                            lcQuery += "and (C.DEBITAMOUNT + C.CREDITAMOUNT) <> 0 ";
                            lcQuery += "  " + lcFilterstring;
                            lcQuery += "and D.INSTITUTIONID = '" + loVelmera.gcFirmnumber + "'  ";
                            lcQuery += "and A.INSTITUTIONID = D.INSTITUTIONID ";
                            lcQuery += "and C.INSTITUTIONID = A.INSTITUTIONID ";
                            lcQuery += "and C.POSTED = 'Y' ";
                            // Unlike selections 1, 2 and 4, here tcMainstring, tcSubstring, the
                            // branch filter and the voucher range all land inside the parenthesis,
                            // and the branch filter comes before the voucher range.
                            lcQuery += tcMainstring + tcSubstring + lcBranchfilter + lcSortfilter;
                            lcQuery += ") ";
                            lcQuery += "and A.VOUCHERNUMBER IS NOT NULL ";
                            lcQuery += "and A.FINANCIALYEAR = " + loVelmera.gnFinancialyear + " ";
                            if (!(string.IsNullOrEmpty(tcClientfilter)))
                            {
                                // Here "Q." maps to A, which is CUSTOMERVOUCHERS, rather than to
                                // the master table.
                                lcQuery += "and " + tcClientfilter.Replace("Q.", "A.") + "  ";
                            }
                            if (!(string.IsNullOrEmpty(tcStartclientcode)))
                            {
                                if (!(string.IsNullOrEmpty(tcEndclientcode)))
                                {
                                    lcQuery += "and D.FINANCIALCODE BETWEEN '" + getQuotedvalue(tcStartclientcode) + "' and '" + getQuotedvalue(tcEndclientcode) + "'  ";
                                }
                            }
                            // The name range needs both ends, as in the other selections, and is
                            // compared against FINANCIALDESCID.
                            if (!(string.IsNullOrEmpty(tcStartclientname)) && !(string.IsNullOrEmpty(tcEndclientname)))
                            {
                                lcQuery += "and D.FINANCIALDESCID BETWEEN '" + getQuotedvalue(tcStartclientname) + "' and '" + getQuotedvalue(tcEndclientname) + "'  ";
                            }
                            lcQuery += " group by A.VOUCHERROWID,B.PARTICULARS,B.PARTICULARSROWID,B.DOCUMENTNUMBER,B.DOCUMENTDATE, ";
                            lcQuery += "A.VOUCHERDATE,A.VOUCHERTYPE,A.PREFIX,A.VOUCHERNUMBER,B.BILLNARRATION,A.NARRATION, ";
                            lcQuery += "D.FINANCIALCODE,D.FINANCIALID,D.ROWMODE,D.GDAPASSWORDREQUIRED, ";
                            lcQuery += "A.ACTUALVOUCHERROWID ";
                            lcQuery += "order by A.ACTUALVOUCHERROWID ";

                            break;

                        }



                    case 4:
                        {
                            // Only CASH vouchers are read. VM must also list CASH as its
                            // VOUCHERMODE, with LNCASHJOURNAL 1 and POSTTYPE 'CUSTOMER'.
                            lcVouchermode = "CASH";

                            lcQuery = "Select distinct '' as BILLROWID,A.VOUCHERROWID as VOUCHERROWID,B.PARTICULARS AS RECONPARAM,B.PARTICULARSROWID, ";
                            // Unlike selections 1 and 2, a missing document date falls back to the
                            // voucher date, and VOUCHERDATE is formatted with dashes (DD-MM-YYYY)
                            // instead of slashes.
                            lcQuery += "B.DOCUMENTNUMBER,NVL(B.DOCUMENTDATE,A.VOUCHERDATE) AS DOCUMENTDATE, ";
                            lcQuery += "TO_CHAR(TO_DATE(A.VOUCHERDATE),'DD-MM-YYYY') as VOUCHERDATE, ";
                            lcQuery += "A.VOUCHERTYPE,A.PREFIX,A.VOUCHERNUMBER, ";
                            lcQuery += "sum(C.CUSVOULEDGERAMOUNT) as CUSVOULEDGERAMOUNT, ";
                            lcQuery += "sum(E.ALLOCATIONAMOUNT) AS ALLOCATIONAMOUNT, ";
                            lcQuery += "B.BILLNARRATION,A.NARRATION, ";
                            lcQuery += "D.ANGLECODE as REFERENCECODE,D.ANGLEID as REFERENCEID, ";
                            lcQuery += "D.ANGLEDESCID as REFERENCEDESCID,D.ROWMODE, ";
                            lcQuery += "NVL(D.FDASLOCKED,0) as FDASLOCKED, ";
                            lcQuery += "NVL(D.RELATIONSHIPCODE,' ') as RELATIONSHIPCODE, ";
                            lcQuery += "NVL(D.INTRODUCERCODE,' ') as INTRODUCERCODE, ";
                            lcQuery += "NVL(D.TEAMLEADERCODE,' ') as TEAMLEADERCODE, ";
                            lcQuery += "NVL(D.DEALERCODE,' ') as DEALERCODE, ";
                            lcQuery += "NVL(D.FAMILYCODE,' ') as FAMILYCODE, ";
                            lcQuery += "NVL(D.SUBFAMILYCODE,' ') as SUBFAMILYCODE, ";
                            lcQuery += "D.ANGLEBRANCHID as BRANCHID, ";
                            lcQuery += "A.ACTUALVOUCHERROWID, ";
                            lcQuery += "lpad(substr(A.VOUCHERROWID,12,16),4,'0') as VTYPEORDER, ";
                            lcQuery += "A.LINKMODE, ";
                            lcQuery += "A.ENTEREDBYFDACODE as ADDEDBYCODE,A.VERIFIEDBYFDACODE as VERIFIEDBYCODE, ";
                            lcQuery += "A.APPROVEDBYFDACODE as APPROVEDBYCODE ";
                            lcQuery += "from CUSTOMERVOUCHERS A,CUSVOUBILLADJUSTMENTDETAILS B, ";
                            lcQuery += "CUSVOULEDGERPOSTING C, ANGLEMASTER D, CUSVOULEDGERPOSTING E, ";
                            lcQuery += "CUSTOMERVOUCHERS F,VOUCHERPOSTINGMASTER VM WHERE (";
                            lcQuery += "C.VOUCHERROWID = A.VOUCHERROWID and C.ANGLEID = D.ANGLEID ";
                            lcQuery += "and B.ANGLEID = D.ANGLEID ";
                            lcQuery += "and A.VOUCHERROWID = F.VOUCHERROWID and F.LINKPARENTROWID  = B.VOUCHERROWID ";
                            lcQuery += "and E.VOUCHERROWID = A.VOUCHERROWID and E.LINKANGLEID = C.ANGLEID ";
                            lcQuery += "and E.BILLROWID(+) = C.BILLROWID ";
                            lcQuery += "and E.BILLVOUCHERROWID  = C.BILLVOUCHERROWID ";
                            lcQuery += "and E.PARTICULARS = 'POST' ";
                            lcQuery += "AND A.LINKMODE = VM.VOUCHERMODE ";
                            lcQuery += "AND VM.LNCASHJOURNAL = 1 ";
                            lcQuery += "and C.PARTICULARS = 'POST' ";
                            // Rows must carry a request row id and an entering code, and must have
                            // UPLOADEDFROM set to 'MAIN'.
                            lcQuery += "and A.REQUESTROWID IS NOT NULL ";
                            lcQuery += "and A.ENTEREDBYFDACODE IS NOT NULL ";
                            //ADDED FOR A MAIN APP
                            lcQuery += "AND A.UPLOADEDFROM = 'MAIN' ";
                            lcQuery += "AND VM.POSTTYPE ='CUSTOMER' ";
                            // Every joined table is held to the same institution, either by a
                            // direct test against gcFirmnumber or by equality with another alias.
                            lcQuery += "and A.INSTITUTIONID = '" + loVelmera.gcFirmnumber + "'  ";
                            lcQuery += "and C.INSTITUTIONID = A.INSTITUTIONID ";
                            lcQuery += "and D.INSTITUTIONID = '" + loVelmera.gcFirmnumber + "'  ";
                            lcQuery += "and E.INSTITUTIONID = C.INSTITUTIONID ";
                            lcQuery += "and F.INSTITUTIONID = A.INSTITUTIONID ";
                            lcQuery += "and B.INSTITUTIONID = F.INSTITUTIONID ";
                            lcQuery += "and A.CANCEL = 'N' ";
                            // The date filter is spliced in after the VM institution test, inside
                            // the parenthesis.
                            lcQuery += "and VM.INSTITUTIONID = '" + loVelmera.gcFirmnumber + "'  " + lcFilterstring;
                            lcQuery += "and VM.VOUCHERMODE = '" + lcVouchermode + "'  ";
                            lcQuery += "and C.VOUCHERMODE = '" + lcVouchermode + "'  ";
                            // The financial year is tested on E here, whereas selections 1 and 2
                            // test it on A.
                            lcQuery += "and E.FINANCIALYEAR = " + loVelmera.gnFinancialyear + " ";
                            lcQuery += "and D.ROWMODE <> 'D' ";
                            // As in selections 1 and 2, the caller fragment, the voucher range and
                            // the branch filter follow the closing parenthesis.
                            lcQuery += ") " + tcMainstring + lcSortfilter + lcBranchfilter;
                            if (!(string.IsNullOrEmpty(tcClientfilter)))
                            {
                                lcQuery += "and " + tcClientfilter.Replace("Q.", "D.") + "  ";
                            }
                            if (!(string.IsNullOrEmpty(tcStartclientcode)))
                            {
                                if (!(string.IsNullOrEmpty(tcEndclientcode)))
                                {
                                    lcQuery += "and D.ANGLECODE BETWEEN '" + getQuotedvalue(tcStartclientcode) + "' and '" + getQuotedvalue(tcEndclientcode) + "'  ";
                                }
                            }
                            if (!(string.IsNullOrEmpty(tcStartclientname)))
                            {
                                if (!(string.IsNullOrEmpty(tcEndclientname)))
                                {
                                    lcQuery += "and D.ANGLEDESCID BETWEEN '" + getQuotedvalue(tcStartclientname) + "' AND '" + getQuotedvalue(tcEndclientname) + "'  ";
                                }
                            }
                            lcQuery += " group by A.VOUCHERROWID,B.PARTICULARS,B.PARTICULARSROWID,B.DOCUMENTNUMBER,B.DOCUMENTDATE,A.VOUCHERDATE,A.VOUCHERTYPE,A.PREFIX,A.VOUCHERNUMBER, ";
                            lcQuery += "B.BILLNARRATION,A.NARRATION,D.ANGLECODE,D.ANGLEID,D.ANGLEDESCID,D.ROWMODE,D.FDASLOCKED,D.RELATIONSHIPCODE,D.INTRODUCERCODE,D.TEAMLEADERCODE,D.DEALERCODE,D.FAMILYCODE,D.SUBFAMILYCODE,D.ANGLEBRANCHID,A.ACTUALVOUCHERROWID,A.LINKMODE,A.ENTEREDBYFDACODE,A.VERIFIEDBYFDACODE,A.APPROVEDBYFDACODE ";
                            lcQuery += "order by A.ACTUALVOUCHERROWID ";

                            break;
                        }





                }



                // The adapter is stored on loVelmera, replacing any adapter from an earlier call,
                // and Fill runs the text exactly as built.
                loVelmera.moDataadapter = new OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDatatable);

                //Now assing if locked at gdaa 
                for (lnSi = 0; (lnSi <= (loDatatable.Rows.Count - 1)); lnSi++)
                {
                    // For selections 1, 2 and 4, FDASLOCKED is the flag. NVL in the query turns a
                    // null into 0, so Convert.ToInt32 always receives a number.
                    if ((tnAngleselection == 1) || (tnAngleselection == 2) || (tnAngleselection == 4))
                    {
                        if ((Convert.ToInt32(loDatatable.Rows[lnSi]["FDASLOCKED"]) == 1))
                        {

                            // For locked rows, each of the four codes is passed through
                            // getDecryptedcode together with the session id and loVelmera.
                            lcAnglecode = getDecryptedcode(loDatatable.Rows[lnSi]["REFERENCECODE"].ToString(), tnDatasessionid, loVelmera);
                            lcRelationshipcode = getDecryptedcode(loDatatable.Rows[lnSi]["RELATIONSHIPCODE"].ToString(), tnDatasessionid, loVelmera);
                            lcIntroducercode = getDecryptedcode(loDatatable.Rows[lnSi]["INTRODUCERCODE"].ToString(), tnDatasessionid, loVelmera);
                            lcTeamleadercode = getDecryptedcode(loDatatable.Rows[lnSi]["TEAMLEADERCODE"].ToString(), tnDatasessionid, loVelmera);

                        }
                        else
                        {
                            // Unlocked rows keep the stored text, and Convert.ToString turns a
                            // DBNull reference code into an empty string.
                            lcAnglecode = Convert.ToString(loDatatable.Rows[lnSi]["REFERENCECODE"]);
                            lcRelationshipcode = Convert.ToString(loDatatable.Rows[lnSi]["RELATIONSHIPCODE"]);
                            lcIntroducercode = Convert.ToString(loDatatable.Rows[lnSi]["INTRODUCERCODE"]);
                            lcTeamleadercode = Convert.ToString(loDatatable.Rows[lnSi]["TEAMLEADERCODE"]);
                        }

                        // Trimming turns the single-space placeholders produced by NVL into empty
                        // strings.
                        loDatatable.Rows[lnSi]["REFERENCECODE"] = lcAnglecode.Trim();
                        loDatatable.Rows[lnSi]["RELATIONSHIPCODE"] = lcRelationshipcode.Trim();
                        loDatatable.Rows[lnSi]["INTRODUCERCODE"] = lcIntroducercode.Trim();
                        loDatatable.Rows[lnSi]["TEAMLEADERCODE"] = lcTeamleadercode.Trim();
                    }
                    else
                    {
                        // Every selection other than 1, 2 and 4 lands here and uses
                        // GDAPASSWORDREQUIRED, which the selection 3 query also NVLs to 0.
                        if ((Convert.ToInt32(loDatatable.Rows[lnSi]["GDAPASSWORDREQUIRED"]) == 1))
                        {
                            lcAnglecode = getDecryptedcode(loDatatable.Rows[lnSi]["REFERENCECODE"].ToString(), tnDatasessionid, loVelmera);
                            lcRelationshipcode = getDecryptedcode(loDatatable.Rows[lnSi]["RELATIONSHIPCODE"].ToString(), tnDatasessionid, loVelmera);
                            lcIntroducercode = getDecryptedcode(loDatatable.Rows[lnSi]["INTRODUCERCODE"].ToString(), tnDatasessionid, loVelmera);
                            lcTeamleadercode = getDecryptedcode(loDatatable.Rows[lnSi]["TEAMLEADERCODE"].ToString(), tnDatasessionid, loVelmera);

                        }
                        else
                        {
                            lcAnglecode = Convert.ToString(loDatatable.Rows[lnSi]["REFERENCECODE"]);
                            lcRelationshipcode = Convert.ToString(loDatatable.Rows[lnSi]["RELATIONSHIPCODE"]);
                            lcIntroducercode = Convert.ToString(loDatatable.Rows[lnSi]["INTRODUCERCODE"]);
                            lcTeamleadercode = Convert.ToString(loDatatable.Rows[lnSi]["TEAMLEADERCODE"]);
                        }

                        // As in the branch above, all four columns are written back trimmed,
                        // whether or not they went through getDecryptedcode.
                        loDatatable.Rows[lnSi]["REFERENCECODE"] = lcAnglecode.Trim();
                        loDatatable.Rows[lnSi]["RELATIONSHIPCODE"] = lcRelationshipcode.Trim();
                        loDatatable.Rows[lnSi]["INTRODUCERCODE"] = lcIntroducercode.Trim();
                        loDatatable.Rows[lnSi]["TEAMLEADERCODE"] = lcTeamleadercode.Trim();
                    }
                }





                return loDatatable;


            }
                catch (Exception loException)
                {

                // lnLine stays 0 when the stack trace has no ":line N" text, for example when line
                // information is not available.
                int lnLine = 0;
                // The anchored pattern checks whether the trace ends in a line number. The parse
                // below takes the first ":line N" in the trace, which belongs to the innermost
                // frame.
                if (System.Text.RegularExpressions.Regex.IsMatch(loException.StackTrace, @"\:line (\d+)$"))
                {
                    // Val of the match Index is greater than zero whenever the matched text does
                    // not start the trace.
                    if (Microsoft.VisualBasic.Conversion.Val(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @"\:line (\d+)$").Index) > 0)
                    {
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loException.StackTrace, @":line (\d+)").Groups[1].Value, out lnLine);
                    }
                }
                // The message reads "Error - " plus the exception message, a newline,
                // "Funtion-getVoucherdetails", a CRLF, and then the line number or 0.
                loVelmera.gcErrormessage = "Error - " + loException.Message + Environment.NewLine + "Funtion-" + System.Reflection.MethodBase.GetCurrentMethod().Name + "\r\n" + lnLine;
                // The connection is closed here, so a failed call does not leave it open.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                //Added to write Log
                loVelmera.WriteToErrorLog("CS-" + System.Reflection.MethodBase.GetCurrentMethod().Name, loException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcQuery);
                // The log call above records the method name prefixed with CS-, the trace, the
                // message, the firm number, the user id joined to the login IP, and lcQuery, which
                // holds whatever text had been built when the exception was thrown (empty if it
                // was thrown before any query was composed). The caller gets null and reads
                // gcErrormessage.
                return null;
            }
        }

        /// <summary>
        /// Each apostrophe is doubled, so a value such as AB'C becomes AB''C and stays inside its
        /// quoted literal. A null value comes back as null, which string concatenation renders as
        /// nothing, leaving ''.
        /// </summary>
        private static string getQuotedvalue(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }

}
