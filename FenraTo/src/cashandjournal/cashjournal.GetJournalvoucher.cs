/*
 * Builds one Oracle SELECT over journal-voucher transactions by joining text fragments chosen from
 * the caller's flags and the session state held on the ldclasslibrary object. It then runs the
 * query through an OracleDataAdapter on that object's already open connection and reworks the
 * comment and firm columns of each row. The absolute value of tnAngleselection picks the column
 * list, the date columns bounded and the form of the firm filter. Shared fragments (branch
 * hierarchy, named report filter, exchange, branch, zone and region) are built first and then
 * spliced into the chosen query text. Every failure returns null with gcErrormessage set, and the
 * 32-bit and exception paths also close the connection.
 */
using System;
using System.Linq;
using System.Data;
using Velmera;
using Microsoft.VisualBasic;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Returns the filled DataTable, or null in three cases: a 32-bit process on a 64-bit OS, a
        /// connection that is not open, or any exception. tcMainstring, tcSubstring and the zone,
        /// region, branch, exchange and firm filter strings are pasted into the SQL as written, so
        /// they must already be valid SQL for the aliases of the chosen query. tnDatasessionid is
        /// used only when it is passed to getDecodedstring. The caller must open loVelmera.gcConn
        /// before calling. The connection stays open after a successful return.
        /// </summary>
        public DataTable getJournalvoucher(int tnAngleselection, string tcMainstring, string tcSubstring, string tcBackend, int tnIgnorestartdate, int tnIgnorefirmnumber, DateTime tdStartdate, DateTime tdEnddate, int tnParticularexchange, string tcExchangefilter, int tnParticularbranch, string tcBranchfilter, int tnSpecialjv, int tnDatasessionid, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, string tcFirmfilter, ldclasslibrary loVelmera,string tcFiltercriteria)
        {
            // tcCommstring holds the final SQL text. It is declared and set to empty outside the
            // try so the catch block can log it; if the failure happens before the query is built,
            // the logged text is empty.
            string tcCommstring = string.Empty, lcBranchcriteria, lcFiltercriteria;
            string lcSubbranchcode = string.Empty, lcStringexam;
            string lcsession = string.Empty;
            int lnRowindex, lnErrlno;
            DataTable loJournalvoucherdatatable;
            // lcCommstring carries the branch-hierarchy fragment, while lcFirmfilter, lcJobnumber,
            // lcRegionfilter, lcqueue, lccollected and lcadrlength each hold one optional WHERE
            // fragment. Except in the branch-hierarchy build and in selection 4's firm filter,
            // each fragment starts with its own "and", so it can be appended after any earlier
            // condition.
            string lcCommstring, lcFirmfilter, lcJobnumber, lccollected, lcqueue, lcadrlength, lcRegionfilter, lccomments1, lccomments2, lccomments3, lcfirmname;
            int lnTotalrowcount;

            try
            {

                // The bitness check applies only on a 64-bit OS. A 32-bit process there gets an
                // error message, an open connection is closed, and null is returned before any SQL
                // is built. On a 32-bit OS the check is skipped.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Program running in 32-bit mode, should be run in 64-bit mode";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        
                        return null;
                    }
                }

                // The method never opens the connection itself. A closed or broken connection ends
                // the call here with null and a generic message, and nothing is closed on this
                // path.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "DB Connection Error";
                    return null;
                }
                

                // lcCommstring stays empty unless gcBranchid starts with "A" and is not exactly
                // "A0400". An empty or null gcBranchid makes Substring(0, 1) throw, which the
                // catch below turns into a null result.
                lcCommstring = string.Empty;
                if (loVelmera.gcBranchid.Substring(0, 1) == "A")
                {
                    if (loVelmera.gcBranchid != "A0400")
                    {
                        // With gnSubho set, the firm restriction becomes an IN list built from
                        // gaSubbranchho, and the first blank entry ends the list. Example:
                        // {"F1","F2",""} gives "and ( a.firm_number in ('F1','F2'))". Index 0 adds
                        // 'F1' and a comma because "F2" is not blank. Index 1 adds 'F2', sees the
                        // blank entry next, closes with "))" and breaks. Entries after the first
                        // blank one are never read.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnRowindex = 0;
                            lcCommstring = "and ( a.firm_number in (";
                            for (lnRowindex = 0; lnRowindex <= (loVelmera.gaSubbranchho.Length - 1); lnRowindex++)
                            {
                                if (tnAngleselection == 4)
                                {
                                    lcCommstring = lcCommstring + "'" + loVelmera.gaSubbranchho[lnRowindex] + "'";
                                }
                                else
                                {
                                    lcCommstring = lcCommstring + "'" + loVelmera.gaSubbranchho[lnRowindex] + "'";
                                }
                                // The separator depends on the next element: a comma if it exists
                                // and is not blank after Trim, otherwise the closing parentheses.
                                // On the last element the else branch closes the list, so a
                                // one-element array gives "and ( a.firm_number in ('F1'))".
                                if (lnRowindex + 1 <= (loVelmera.gaSubbranchho.Length - 1))
                                {
                                    if (loVelmera.gaSubbranchho[lnRowindex + 1].Trim() != string.Empty)
                                    {
                                        lcCommstring = lcCommstring + "," + "" + "";
                                    }
                                    else
                                    {
                                        lcCommstring = lcCommstring + "))";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcCommstring = lcCommstring + "))";
                                }
                            }
                            // When any of the eight user-level flags is set, a second
                            // parenthesised group of ORed conditions is added, one per entry of
                            // gaSubbranchcode. Only one column is used for the whole list, picked
                            // in this priority order: Familyfilter, SubFamilyfilter, Dealerfilter,
                            // CurDealerfilter, Crossdealerfilter, Teamleaderfilter,
                            // Introducerfilter. Relationshipfilter is the only flag of the outer
                            // test not named in the chain, so the final else (a.subadviserid)
                            // serves it alone.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lnRowindex = 0;
                                lcCommstring = lcCommstring + "and (";
                                lnRowindex = 0;
                                for (lnRowindex = 0; lnRowindex <= (loVelmera.gaSubbranchcode.Length - 1); lnRowindex++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcCommstring = lcCommstring + " a.adviser_userid = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcCommstring = lcCommstring + " a.subadviserid = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcCommstring = lcCommstring + " fa.dealer_userid = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcCommstring = lcCommstring + " (fa.cur_dealer = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "" + ")";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer form matches firms from the branch
                                        // table whose dealer_userid and adviser_userid both equal
                                        // the same code, as a subquery on a.firm_number.
                                        lcCommstring = lcCommstring + " a.firm_number in ( select a.firm_number from branch a where a.dealer_userid =" + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + " and a.adviser_userid =" + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "  )";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcCommstring = lcCommstring + " (a.teamleader = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "" + ")";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        // The alias b here binds to whatever table the chosen main
                                        // query calls b. In all four query texts that is
                                        // journal_acc.
                                        lcCommstring = lcCommstring + " (b.userid = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "" + ")";
                                    }
                                    else
                                    {
                                        lcCommstring = lcCommstring + " a.subadviserid = " + "'" + loVelmera.gaSubbranchcode[lnRowindex] + "'" + "";
                                    }
                                    // The same look-ahead as the firm list, joined with " or ".
                                    // Example with Dealerfilter and codes {"U1","U2"}: "and (
                                    // fa.dealer_userid = 'U1' or  fa.dealer_userid = 'U2')". A
                                    // blank next entry closes the group with ")" and stops the
                                    // loop.
                                    if (lnRowindex + 1 <= (loVelmera.gaSubbranchcode.Length - 1))
                                    {
                                        if (loVelmera.gaSubbranchcode[lnRowindex + 1].Trim() != string.Empty)
                                        {
                                            lcCommstring = lcCommstring + " or " + "" + "";
                                        }
                                        else
                                        {
                                            lcCommstring = lcCommstring + ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcCommstring = lcCommstring + ")";
                                    }
                                }
                            }
                        }
                        else if (tnAngleselection == 4)
                        {
                            lcCommstring = "and (a.firm_number = " + "'" + loVelmera.gcBranchcode + "'" + ")";
                        }
                        else
                        {
                            lcCommstring = "and (a.firm_number =" + "'" + loVelmera.gcBranchcode + "'" + ") ";
                        }
                    }
                }
                

                // Maps the caller's display label to a fixed SQL condition. Matching is exact and
                // case-sensitive, including spaces and punctuation inside the labels. Any label
                // not listed, and a null tcFiltercriteria, reach default and leave the fragment
                // empty.
                lcFiltercriteria = string.Empty;
                switch (tcFiltercriteria)
                {
                    case "Case No":
                        // nvl turns a NULL case_no into '1', so rows with no case number pass this
                        // filter and only a stored '0' is excluded.
                        lcFiltercriteria = lcFiltercriteria + "and (nvl(a.case_no,'1') <> '0') ";
                        break;
                    case "Total Contract Value":
                        // The integer threshold is joined onto the text, giving " and
                        // (nvl(a.grand_total,0.00) ) >= 10000". A NULL grand_total counts as 0 and
                        // is excluded.
                        lcFiltercriteria = lcFiltercriteria + " and (nvl(a.grand_total,0.00) ) >= " + 10000;
                        break;
                    case "Earning Minus Top Up Fee for Last 12 Months":
                        // Both "Earning Minus Top Up Fee" labels produce this same condition:
                        // grand_total minus dealer_topup minus topup_fee, with NULLs counted as 0,
                        // at most 100. Example: 150 - 30 - NULL gives 150 - 30 - 0 = 120, so the
                        // row is excluded.
                        lcFiltercriteria = lcFiltercriteria + " and (nvl(a.grand_total,0.00) - nvl(a.dealer_topup,0.00) - nvl(a.topup_fee,0.00)) <= " + 100;
                        break;
                    case "Earning Minus Top Up Fee for Current Year":
                        lcFiltercriteria = lcFiltercriteria + " and (nvl(a.grand_total,0.00) - nvl(a.dealer_topup,0.00) - nvl(a.topup_fee,0.00)) <= " + 100;
                        break;
                    case "No of Top Ups (Current year)":
                        // Keeps rows whose top_up is '0' or NULL, because nvl maps NULL to '0'.
                        lcFiltercriteria = lcFiltercriteria + " and (nvl(a.top_up,'0') = '0')";
                        break;
                    case "Update Statement Request (Item Number starting with 73)":
                        // instr(...) = 0 keeps rows whose item_number does not contain '73' at any
                        // position, not only at the start. A NULL item_number becomes '1' and is
                        // kept. The "Cashbook Comment Keyword" labels further down produce these
                        // same two conditions.
                        lcFiltercriteria = lcFiltercriteria + " and (instr(nvl(a.item_number,'1'),'73') = 0)";
                        break;
                    case "Client Account Closure (Item Number starting with 70)":
                        lcFiltercriteria = lcFiltercriteria + " and (instr(nvl(a.item_number,'1'),'70') = 0)";
                        break;
                    case "Reference No not started with A, D, S, 'P', 'L', 'B', 'BP' and 'E'":
                        // Excludes rows whose fa.reference_number starts with any of the listed
                        // letters. A NULL reference becomes '1' and passes.
                        lcFiltercriteria = lcFiltercriteria + " and (substr(nvl(fa.reference_number,'1'),1,1) <> 'A' and substr(nvl(fa.reference_number,'1'),1,1) <> 'D' and substr(nvl(fa.reference_number,'1'),1,1) <> 'S' and substr(nvl(fa.reference_number,'1'),1,1) <> 'P' and substr(nvl(fa.reference_number,'1'),1,1) <> 'L' and substr(nvl(fa.reference_number,'1'),1,1) <> 'B' and substr(nvl(fa.reference_number,'1'),1,2) <> 'BP' and substr(nvl(fa.reference_number,'1'),1,1) <> 'E') ";
                        break;
                    case "Only Adviser/Custodian Client (Item Number starting with 1 and \"A, I, O, P, Q, S, T\")":
                        // instr(a.item_number,'1') > 0 requires a '1' anywhere in item_number, and
                        // the first character of clientaccountnumber must be one of A, I, O, P, Q,
                        // S or T. A NULL item_number makes instr return NULL, so such rows drop
                        // out.
                        lcFiltercriteria = lcFiltercriteria + " and (instr(a.item_number,'1') > 0 and instr('AIOPQST',substr(nvl(fa.clientaccountnumber,'1'),1,1)) <> 0)";
                        break;
                    case "Reference No Missing or START with F, 'P', 'L', 'B' , 'BP' and 'E' ":
                        // The OR list keeps rows whose fa.reference_number starts with one of the
                        // listed letters. The last term tests a.reference_number, not fa, and
                        // through nvl it also matches when that column is NULL.
                        lcFiltercriteria = lcFiltercriteria + " and (substr(nvl(fa.reference_number,'1'),1,1) = 'F' or substr(nvl(fa.reference_number,'1'),1,1) = 'P' or substr(nvl(fa.reference_number,'1'),1,1) = 'L' or substr(nvl(fa.reference_number,'1'),1,1) = 'B' or substr(nvl(fa.reference_number,'1'),1,2) = 'BP' or substr(nvl(fa.reference_number,'1'),1,1) = 'E' or substr(nvl(a.reference_number,'1'),1,1) = '1' )";
                        break;
                    case "Adviser For Last 120 Days SAVEIT001 Only":
                        lcFiltercriteria = lcFiltercriteria + " and (a.firm_number = 'XXXXXX')";
                        break;
                    case "Update Statement Request (Cashbook Comment Keyword)":
                        lcFiltercriteria = lcFiltercriteria + " and (instr(nvl(a.item_number,'1'),'73') = 0)";
                        break;
                    case "Client Account Closure (Cashbook Comment Keyword)":
                        lcFiltercriteria = lcFiltercriteria + " and (instr(nvl(a.item_number,'1'),'70') = 0)";
                        break;
                    case "ISA J5K Applications":
                        // Both bounds are strict, so amounts of exactly 0 or 250 are excluded.
                        lcFiltercriteria = lcFiltercriteria + " and (nvl(a.isa_invest_amount,0.00) > 0.00 and nvl(a.isa_invest_amount,0.00) < 250.00)";
                        break;
                    case "Referred Clients not Starting with F-.":
                        // Only the first two characters, trimmed, are compared, so any
                        // client_ref_no whose prefix is not 'F-' passes. NULL becomes '1' and
                        // passes too.
                        lcFiltercriteria = lcFiltercriteria + " and (ltrim(rtrim(SUBSTR(nvl(fa.client_ref_no,'1'),1,2))) NOT LIKE 'F-%') ";
                        break;
                    case "Referred Clients Starting with F-":
                        lcFiltercriteria = lcFiltercriteria + " and (ltrim(rtrim(SUBSTR(nvl(fa.sjournalcode,'1'),1,2))) = 'F-') ";
                        break;
                    case "YourMoney Advantage":
                        // A correlated EXISTS: a row qualifies if funddesc holds, for the same
                        // client_id, the given trimmed fund number with unit_type '1'.
                        lcFiltercriteria = lcFiltercriteria + " and (exists(select b.client_id from funddesc b where  a.client_id = b.client_id and ltrim(rtrim(b.fund_number)) = '10020000' and b.unit_type = '1'))";
                        break;
                    case "WFD Funds":
                        // Same EXISTS pattern, matching any fund whose first two characters,
                        // trimmed, are 'WF'.
                        lcFiltercriteria = lcFiltercriteria + " and (exists(select b.client_id from funddesc b where  a.client_id = b.client_id and ltrim(rtrim(substr(b.fund_number,1,2))) = 'WF' and b.unit_type = '1'))";
                        break;
                    case "Identifier O":
                        lcFiltercriteria = lcFiltercriteria + " and (a.is_london_flag in ('O','B'))";
                        break;
                    case "ISA J5K Update":
                        lcFiltercriteria = lcFiltercriteria + " and (a.item_number like '74%')";
                        break;
                    case "Fee Payment Received for Contributions added":
                        // All four conditions must hold: item_number starting with '1', no case
                        // number, trimmed jobtype 'JC', and a dealer number present.
                        lcFiltercriteria = lcFiltercriteria + " and (a.item_number like '1%' and a.case_no is null and rtrim(ltrim(a.jobtype)) = 'JC' and a.dealer_number is not null)";
                        break;
                    default:
                        break;
                }

                // The table is created empty here and filled only after the query text is
                // complete.
                loJournalvoucherdatatable = new DataTable();
                lcBranchcriteria = string.Empty;
                lcFirmfilter = string.Empty;

                // Selection 1 bounds only b.receipt_date. Each piece ends in " And ", so
                // lcFirmfilter, which follows it directly in the query text, must not start with
                // its own "and".
                if (Math.Abs(tnAngleselection) == 1)
                {
                    // With tnIgnorestartdate == 1 there is no lower bound, only the end-date
                    // bound. Dates are formatted "dd-MMM-yyyy" in the current culture and passed
                    // to to_date with no format mask, so the text must match the session's default
                    // date format.
                    if (tnIgnorestartdate == 1)
                    {
                        lcBranchcriteria = "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                    }
                    else
                    {
                        lcBranchcriteria = "(b.receipt_date >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ")" + " And" + " ";
                    }
                    // A non-zero tnIgnorefirmnumber replaces the session firm with the caller's
                    // tcFirmfilter in parentheses. The Replace call gives back the same text. A
                    // null tcFirmfilter would throw and end in the catch.
                    if (tnIgnorefirmnumber != 0)
                    {
                        lcFirmfilter = "(" + tcFirmfilter.Replace("a.firm_number", "a.firm_number") + ")";
                    }
                    else
                    {
                        lcFirmfilter = "a.firm_number =" + "'" + loVelmera.gcFirmnumber + "'" + "";
                    }
                }
                else if (Math.Abs(tnAngleselection) == 2 || Math.Abs(tnAngleselection) == 3 || Math.Abs(tnAngleselection) == 1 || Math.Abs(tnAngleselection) == 5)
                {
                    if (tnIgnorestartdate == 1)
                    {
                        lcBranchcriteria = "(supplierb.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(a.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                    }
                    else
                    {
                        lcBranchcriteria = "(supplierb.receipt_date >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(supplierb.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";

                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                        lcBranchcriteria = lcBranchcriteria + "(b.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";

                        lcBranchcriteria = lcBranchcriteria + "(a.receipt_date >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ") And" + " ";
                        // The last bound closes its to_date call with "))" and still ends in " And
                        // ", keeping the same hand-off to lcFirmfilter as selection 1.
                        lcBranchcriteria = lcBranchcriteria + "(a.receipt_date <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + "))" + " And ";
                    }
                    if (tnIgnorefirmnumber != 0)
                    {
                        lcFirmfilter = "(" + tcFirmfilter.Replace("a.firm_number", "a.firm_number") + ")";
                    }
                    else
                    {
                        lcFirmfilter = "a.firm_number =" + "'" + loVelmera.gcFirmnumber + "'" + "";
                    }
                    // The supplier-account condition is added to both firm forms. supplieracc is
                    // declared in the selection 2, 3 and 5 queries, where this filter is used.
                    lcFirmfilter = lcFirmfilter + " and (supplieracc.acc_sub_type <> 653) ";
                }
                else if (tnAngleselection == 4)
                {
                    if (tnIgnorestartdate == 1)
                    {
                        lcBranchcriteria = "(a.statusdate <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                        lcBranchcriteria = lcBranchcriteria + "and (b.cashdate <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                    }
                    else
                    {
                        lcBranchcriteria = "(a.statusdate >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                        lcBranchcriteria = lcBranchcriteria + "and (a.statusdate <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                        lcBranchcriteria = lcBranchcriteria + "and (b.cashdate >= " + "to_date(" + "'" + tdStartdate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                        lcBranchcriteria = lcBranchcriteria + "and (b.cashdate <= " + "to_date(" + "'" + tdEnddate.ToString("dd-MMM-yyyy") + "'" + ")" + ") ";
                    }
                    lcBranchcriteria = lcBranchcriteria + "and (a.unit <> 0) ";
                    lcBranchcriteria = lcBranchcriteria + "and (b.jvno is not null) ";
                    if (tnIgnorefirmnumber != 0)
                    {
                        // Ignoring the firm number in selection 4 drops the firm condition
                        // entirely. tcFirmfilter is not used here.
                        lcFirmfilter = "";
                    }
                    else
                    {
                        // A row matches the session firm either through the transaction's
                        // firm_number or through the client's subbranchcode.
                        lcFirmfilter = "and (a.firm_number = " + "'" + loVelmera.gcFirmnumber + "'" + " or fa.subbranchcode = " + "'" + loVelmera.gcFirmnumber + "'" + ") ";
                    }
                }

                // lcJobnumber holds the exchange filter. The Replace call gives back the caller's
                // text unchanged, and it is only added when tnParticularexchange is exactly 1.
                lcJobnumber = "";
                if (tnParticularexchange == 1)
                {
                    lcJobnumber = "And (" + tcExchangefilter.Replace("a.current_exchange_code", "a.current_exchange_code") + ")";
                }
                lcSubbranchcode = string.Empty;
                if (tnParticularbranch == 1)
                {
                    // The caller's branch filter is written against b.userid and is retargeted to
                    // the transaction's sub-adviser. Example: "b.userid = 'X'" becomes "And
                    // (a.subadviserid = 'X') ".
                    lcSubbranchcode = "And (" + tcBranchfilter.Replace("b.userid", "a.subadviserid") + ") ";
                }
                lcadrlength = string.Empty;
                if (tnSpecialjv == 1)
                {
                    // lcadrlength, like lcSubbranchcode, lcsession, lcqueue, lccollected and
                    // lcRegionfilter, is spliced only into the selection 2 to 5 queries. The
                    // selection 1 text ignores these flags.
                    lcadrlength = "And ((adr1||fa.address1)='SAME') ";
                }
                lcsession = string.Empty;
                lcqueue = string.Empty;
                lccollected = string.Empty;
                lcRegionfilter = string.Empty;
                // tnEntireZone == 0 means only part of the zones is wanted. lcsession and lcqueue
                // add not-null and join conditions on branchsetup ls and fa, and the caller's zone
                // filter is retargeted from a.region to ls.region.
                if(tnEntireZone == 0)
                {
                    lcsession = lcsession + "and ls.region is not null ";
                    lcqueue = lcqueue + "and ls.firm_number = a.firm_number ";
                    lcqueue = lcqueue + "and fa.client_id = a.client_id ";
                    lcqueue = lcqueue + "and ls.region is not null ";
                    lcqueue = lcqueue + "and fa.branchtype is not null ";
                    lccollected = "And (" + tcZonefilter.Replace("a.region", "ls.region") + ")";
                }
                // A region restriction always retargets a.branchtype to fa.branchtype. When the
                // zone block above has already added the ls/fa join conditions, only the filter is
                // added. When the whole zone is taken, the join conditions and a branchtype
                // not-null test are added here instead.
                if (tnEntireregion == 0)
                {
                    if (tnEntireZone == 0)
                    {
                        lcRegionfilter = "And (" + tcRegionfilter.Replace("a.branchtype", "fa.branchtype") + ")";
                    }
                    else
                    {
                        lcsession = lcsession + "and fa.branchtype is not null ";
                        lcqueue = lcqueue + "and ls.firm_number = a.firm_number ";
                        lcqueue = lcqueue + "and fa.client_id = a.client_id ";
                        lcRegionfilter = "And (" + tcRegionfilter.Replace("a.branchtype", "fa.branchtype") + ")";
                    }
                    
                }
                // The absolute value picks one of four query texts, with 2 and 5 sharing one text.
                // Any other value leaves tcCommstring empty. Every text must return FIRM,
                // comments1, comments2, comments3 and is_london_flag, because the row loop below
                // reads them. Every selection other than 1 and 3 must also return
                // Account_Accenttype.
                switch (Math.Abs(tnAngleselection))
                {
                    case 1:
                        // Selection 1 returns wide client-detail columns. Both comments1 and
                        // comments3 come from a.comments, and b.comments feeds comments2.
                        tcCommstring = "Select ";
                        tcCommstring = tcCommstring + "ls.br_code AS FIRM,";
                        tcCommstring = tcCommstring + "fa.client_name,";
                        tcCommstring = tcCommstring + "fa.client_id,";
                        tcCommstring = tcCommstring + "fa.account_number,";
                        tcCommstring = tcCommstring + "fa.dob,";
                        tcCommstring = tcCommstring + "fa.address1,";
                        tcCommstring = tcCommstring + "fa.address2,";
                        tcCommstring = tcCommstring + "fa.address3,";
                        tcCommstring = tcCommstring + "fa.address4,";
                        tcCommstring = tcCommstring + "fa.address5,";
                        tcCommstring = tcCommstring + "fa.postcode,";
                        tcCommstring = tcCommstring + "fa.tel_home,";
                        tcCommstring = tcCommstring + "fa.fax,";
                        tcCommstring = tcCommstring + "fa.ni_number,";
                        tcCommstring = tcCommstring + "fa.client_nationality,";
                        tcCommstring = tcCommstring + "fa.industry_code,";
                        tcCommstring = tcCommstring + "fa.birth_country,";
                        tcCommstring = tcCommstring + "fa.birth_town,";
                        tcCommstring = tcCommstring + "fa.tax_code,";
                        tcCommstring = tcCommstring + "fa.info_source,";
                        tcCommstring = tcCommstring + "fa.tel_work,";
                        tcCommstring = tcCommstring + "fa.risk_classification,";
                        tcCommstring = tcCommstring + "fa.client_type,";
                        tcCommstring = tcCommstring + "fa.residential_status,";
                        tcCommstring = tcCommstring + "fa.country_residence,";
                        tcCommstring = tcCommstring + "fa.term_broker_code,";
                        tcCommstring = tcCommstring + "a.cb_number,";
                        tcCommstring = tcCommstring + "a.firm_number,";
                        tcCommstring = tcCommstring + "a.comments as comments1,";
                        tcCommstring = tcCommstring + "b.comments as comments2,";
                        tcCommstring = tcCommstring + "a.comments as comments3,";
                        tcCommstring = tcCommstring + "sui1.exch_desc,";
                        tcCommstring = tcCommstring + "fa.email,";
                        tcCommstring = tcCommstring + "fa.birth_state,";
                        tcCommstring = tcCommstring + "fa.dealer_userid ,";
                        tcCommstring = tcCommstring + "fa.client_ref_no,";
                        tcCommstring = tcCommstring + "fa.is_smoker,";
                        tcCommstring = tcCommstring + "fa.la_client_id,";
                        tcCommstring = tcCommstring + "fa.reference_number,";
                        tcCommstring = tcCommstring + "fa.scheme_code,";
                        tcCommstring = tcCommstring + "fa.ref_info_source,";
                        tcCommstring = tcCommstring + "fa.regret_reason,";
                        tcCommstring = tcCommstring + "fa.company_regit_no,";
                        tcCommstring = tcCommstring + "fa.country_origin,";
                        tcCommstring = tcCommstring + "fa.invest_comp_nature,";
                        tcCommstring = tcCommstring + "fa.invest_bus_location,";
                        tcCommstring = tcCommstring + "fa.invest_bus_desc,";
                        tcCommstring = tcCommstring + "fa.invest_bus_open_dt,";
                        tcCommstring = tcCommstring + "fa.invest_bus_close_dt,";
                        tcCommstring = tcCommstring + "fa.invest_place_countryorigin,";
                        tcCommstring = tcCommstring + "fa.invest_place_financetype,";
                        tcCommstring = tcCommstring + "fa.invest_place_context,";
                        tcCommstring = tcCommstring + "fa.invest_repocountry_level,";
                        tcCommstring = tcCommstring + "fa.correspondent_preferance,";
                        tcCommstring = tcCommstring + "fa.un_listedaccount_flag,";
                        tcCommstring = tcCommstring + "fa.father_name,";
                        tcCommstring = tcCommstring + "fa.birth_place,";
                        tcCommstring = tcCommstring + "fa.mother_lastname,";
                        tcCommstring = tcCommstring + "fa.client_category,";
                        tcCommstring = tcCommstring + "fa.adviser_affil_to_bank_yn,";
                        tcCommstring = tcCommstring + "fa.dnfbp_flag,";
                        tcCommstring = tcCommstring + "fa.mobileno,";
                        tcCommstring = tcCommstring + "fa.financial_transaction_limit,";
                        tcCommstring = tcCommstring + "fa.financial_txn_date,";
                        tcCommstring = tcCommstring + "fa.cur_dealer,";
                        tcCommstring = tcCommstring + "fa.sjournalcode,";
                        tcCommstring = tcCommstring + "fa.scheme_unique_id,";
                        tcCommstring = tcCommstring + "fa.scheme_message_type,";
                        tcCommstring = tcCommstring + "z1.dealer_name,";
                        tcCommstring = tcCommstring + "userd.name as dname,";
                        tcCommstring = tcCommstring + "fa.marital_status as marital_status,";
                        tcCommstring = tcCommstring + "fa.disc_in_invest as disclosed_in_investment_business,";
                        tcCommstring = tcCommstring + "fa.other_politically_exp as have_closeassociate_with_politically,";
                        tcCommstring = tcCommstring + "fa.spouse_pol_exposed_yn as spouse_politically_exposed,";
                        tcCommstring = tcCommstring + "fa.client_pol_exposed as politically_exposed,";
                        tcCommstring = tcCommstring + "fa.title as client_title,";
                        tcCommstring = tcCommstring + "fa.source_building_wealth,";
                        tcCommstring = tcCommstring + "fa.asset_type_wholesale,";
                        tcCommstring = tcCommstring + "comr_company_number,";
                        tcCommstring = tcCommstring + "comr_company_name,";
                        tcCommstring = tcCommstring + "comr_industry_nature,";
                        tcCommstring = tcCommstring + "fa.nameonplan,";
                        tcCommstring = tcCommstring + "fa.communication_flag as permitted_commmunication,";
                        tcCommstring = tcCommstring + "fa.driv_vali_still_in_date as driving_valid_indate,";
                        tcCommstring = tcCommstring + "fa.passport_still_valid as passport_valid_indate, ";
                        tcCommstring = tcCommstring + "fa.status_active as is_client_active,";
                        tcCommstring = tcCommstring + "cl.gname,";
                        tcCommstring = tcCommstring + "fa.is_qfc ,";
                        tcCommstring = tcCommstring + "decode(fa.is_london_flag,null,'',fa.is_london_flag) as is_london_flag ,";
                        tcCommstring = tcCommstring + "fa.relevant_person, ";
                        tcCommstring = tcCommstring + "fa.dunsno, ";
                        tcCommstring = tcCommstring + "fa.ebc_client_id, ";
                        tcCommstring = tcCommstring + "fa.ing_client_busfax, ";
                        tcCommstring = tcCommstring + "fa.ing_tax_resident_country1, ";
                        tcCommstring = tcCommstring + "fa.ing_tax_resident_taxid1, ";
                        tcCommstring = tcCommstring + "fa.tub_id, ";
                        // Works out isResidential from two columns. residential_status 'N' gives
                        // one fixed literal, any other status gives '1'. When is_london_flag is
                        // NULL or 'F' that value is used as it is, otherwise it is prefixed with
                        // 'B'. Example: flag 'O' and status 'R' gives 'B1'.
                        tcCommstring = tcCommstring + "decode(fa.is_london_flag,null,(decode(fa.residential_status,'N','FFFF','1')),'F',(decode(fa.residential_status,'N','FFFF','1')),('B'||(decode(fa.residential_status,'N','FFFF','1')))) isResidential, ";
                        tcCommstring = tcCommstring + "fa.time_at_current_address timeInCurrentAddress, ";
                        tcCommstring = tcCommstring + "fa.time_at_current_addr_unit uomTimeInCurrentAddress ";

                        // Old-style comma joins are used. Outer joins are marked with (+) on the
                        // optional side in the WHERE clause, so removing a (+) turns that lookup
                        // into an inner join that drops rows.
                        tcCommstring = tcCommstring + "from acc_transactions a,journal_acc b,financial_advisor_client_info fa,client_information cl,branchsetup ls,";
                        tcCommstring = tcCommstring + "comm_register comr, session_user_info sui1 ,dealer_z_code z1 ,";
                        tcCommstring = tcCommstring + "users userd,user_information ui, ";
                        tcCommstring = tcCommstring + "branchsetup ls1,branchsetup d ";
                        tcCommstring = tcCommstring + ",excsetup ex,family_setup fs ";

                        // ls2 and ls3 are distinct branch_code/link_to pairs from branchsetup for
                        // link types 1 and 3. They are outer-joined on a.subadviserid and limited
                        // to the session firm.
                        tcCommstring = tcCommstring + ",(select distinct branch_code,link_to from branchsetup where branch_type_num = 5 and link_type = 1) ls2,(select distinct branch_code,link_to from branchsetup where branch_type_num = 5 and link_type = 3) ls3 ";

                        // A NULL dealer_number is swapped for a fixed literal and compared with
                        // nvl of the outer-joined dealer code against the same literal, so
                        // transactions without a dealer still match and keep their row.
                        tcCommstring = tcCommstring + "where decode(a.dealer_number,null,'a3a5',a.dealer_number) =nvl(z1.dealer_z_code(+),'a3a5') ";
                        tcCommstring = tcCommstring + "and (ltrim(rtrim(a.item_number))=ltrim(rtrim(b.item_number))) ";
                        tcCommstring = tcCommstring + "and a.jvno = b.jvno and a.jobnumber = b.jobnumber ";
                        tcCommstring = tcCommstring + "and (a.client_id=fa.client_id) ";
                        tcCommstring = tcCommstring + "and upper(ltrim(rtrim(a.item_number)))=upper(fa.item_number) ";
                        tcCommstring = tcCommstring + "and instr(nvl(fa.is_delete_flag,'X'),'D') = 0 ";
                        tcCommstring = tcCommstring + "and cl.client_id=fa.client_id ";
                        tcCommstring = tcCommstring + "and ls.firm_number=a.firm_number ";
                        tcCommstring = tcCommstring + "and ls1.firm_number=fa.subbranchcode ";
                        tcCommstring = tcCommstring + "and ls2.link_to(+)=a.subadviserid ";
                        tcCommstring = tcCommstring + "and ls3.link_to(+)=a.subadviserid ";
                        tcCommstring = tcCommstring + "and d.firm_number=a.adviser_userid ";
                        tcCommstring = tcCommstring + "and a.subadviserid=comr.user_id(+) ";
                        // The client is matched to session_user_info by joining accountnumber with
                        // the trimmed previousaccountnumber. The outer join keeps clients that
                        // have no entry there.
                        tcCommstring = tcCommstring + "and fa.accountnumber||rtrim(ltrim(fa.previousaccountnumber))=sui1.client_id(+) ";
                        tcCommstring = tcCommstring + "and userd.userid=a.adviser_userid ";
                        tcCommstring = tcCommstring + "and ui.user_id=userd.userid ";
                        tcCommstring = tcCommstring + "and a.current_exchange_code=ex.exch_code(+) ";
                        tcCommstring = tcCommstring + "and a.subadviserid=fs.user_id(+) ";
                        tcCommstring = tcCommstring + "and a.adviser_userid=fs.userunder_id(+) ";
                        tcCommstring = tcCommstring + "and ls2.branch_code(+) = " + "'" + loVelmera.gcFirmnumber + "'" + " ";
                        tcCommstring = tcCommstring + "and ls3.branch_code(+) = " + "'" + loVelmera.gcFirmnumber + "'" + " ";
                        // Splice order matters. lcBranchcriteria ends in "And " and so needs
                        // lcFirmfilter right after it, and tcMainstring and tcSubstring follow the
                        // firm filter directly, so they must begin with their own connective.
                        tcCommstring = tcCommstring + " and " + lcBranchcriteria + lcFirmfilter + tcMainstring + tcSubstring + lcJobnumber;
                        tcCommstring = tcCommstring + lcCommstring + lcFiltercriteria;
                        // gnFinancialyear is inserted unquoted, so it is compared as a number with
                        // a.accounttype.
                        tcCommstring = tcCommstring + " and (a.accounttype = " + loVelmera.gnFinancialyear + ") ";
                        break;
                    case 2:
                    case 5:
                        // lcStringexam is empty, so the query starts with "select" followed by two
                        // spaces. Selections 2 and 5 share this whole text and differ only in
                        // sign-free value.
                        lcStringexam = "";
                        tcCommstring = "select " + lcStringexam + " ";
                        tcCommstring = tcCommstring + "ls.br_code AS FIRM, fa.sjournalcode as Client_ID, fa.client_name, ";
                        tcCommstring = tcCommstring + "fa.title as client_title,";
                        tcCommstring = tcCommstring + "fa.dob, ";
                        tcCommstring = tcCommstring + "fa.fax, ";
                        tcCommstring = tcCommstring + "fa.address1, ";
                        tcCommstring = tcCommstring + "fa.address2, ";
                        tcCommstring = tcCommstring + "fa.address3, ";
                        tcCommstring = tcCommstring + "fa.address4, ";
                        tcCommstring = tcCommstring + "fa.address5, ";
                        tcCommstring = tcCommstring + "fa.postcode, ";
                        tcCommstring = tcCommstring + "fa.tel_home, ";
                        tcCommstring = tcCommstring + "fa.tel_work, ";
                        tcCommstring = tcCommstring + "fa.ni_number, ";
                        tcCommstring = tcCommstring + "fa.client_nationality, ";
                        tcCommstring = tcCommstring + "fa.industry_code, ";
                        tcCommstring = tcCommstring + "fa.birth_country, ";
                        tcCommstring = tcCommstring + "fa.birth_town, ";
                        tcCommstring = tcCommstring + "fa.tax_code, ";
                        tcCommstring = tcCommstring + "fa.info_source, ";
                        tcCommstring = tcCommstring + "fa.country_residence, ";
                        tcCommstring = tcCommstring + "fa.term_broker_code, ";
                        tcCommstring = tcCommstring + "fa.sjournalcode, ";
                        tcCommstring = tcCommstring + "fa.email, ";
                        tcCommstring = tcCommstring + "fa.birth_state, ";
                        tcCommstring = tcCommstring + "fa.dealer_userid , ";
                        tcCommstring = tcCommstring + "fa.client_ref_no, ";
                        tcCommstring = tcCommstring + "fa.is_smoker, ";
                        tcCommstring = tcCommstring + "fa.la_client_id, ";
                        tcCommstring = tcCommstring + "fa.reference_number, ";
                        tcCommstring = tcCommstring + "fa.scheme_code, ";
                        tcCommstring = tcCommstring + "fa.ref_info_source, ";
                        tcCommstring = tcCommstring + "fa.regret_reason, ";
                        tcCommstring = tcCommstring + "fa.company_regit_no, ";
                        tcCommstring = tcCommstring + "fa.country_origin, ";
                        tcCommstring = tcCommstring + "fa.correspondent_preferance, ";
                        tcCommstring = tcCommstring + "fa.int_ref, ";
                        tcCommstring = tcCommstring + "b.jvno, ";
                        tcCommstring = tcCommstring + "b.jobnumber, ";
                        tcCommstring = tcCommstring + "a.tr_code, ";
                        tcCommstring = tcCommstring + "b.dj_or_cj, ";
                        tcCommstring = tcCommstring + "a.unit, ";
                        tcCommstring = tcCommstring + "d.br_code Subadviserid, ";
                        tcCommstring = tcCommstring + "a.ac_code, ";
                        tcCommstring = tcCommstring + "a.firm_number, ";
                        tcCommstring = tcCommstring + "a.cb_number, ";
                        tcCommstring = tcCommstring + "a.type, ";
                        tcCommstring = tcCommstring + "a.ticket_number, ";
                        tcCommstring = tcCommstring + "a.adviser_userid, ";
                        tcCommstring = tcCommstring + "a.topup, ";
                        // comments1 comes from the outer-joined supplierb, so it is NULL when no
                        // branch row matches. The loop below then reads it as an empty string.
                        tcCommstring = tcCommstring + "Supplierb.comments as comments1, ";
                        tcCommstring = tcCommstring + "b.comments as comments2, ";
                        tcCommstring = tcCommstring + "a.comments as comments3, ";
                        tcCommstring = tcCommstring + "b.cashdate, ";
                        tcCommstring = tcCommstring + "b.senddate, ";
                        tcCommstring = tcCommstring + "Supplierb.receipt_date as receipt_date, ";
                        tcCommstring = tcCommstring + "a.statusdate, ";
                        tcCommstring = tcCommstring + "a.sender, ";
                        tcCommstring = tcCommstring + "supplieracc.format_short_name as format_short_name,";
                        tcCommstring = tcCommstring + "a.item_number as item_number,";
                        tcCommstring = tcCommstring + "a.stock_number,";
                        tcCommstring = tcCommstring + "comr_company_number,";
                        tcCommstring = tcCommstring + "fa.nameonplan,";
                        tcCommstring = tcCommstring + "sui3.exch_desc payeename,a.provider_id,prov.user_name as provider_name,fa.cur_dealer,";
                        tcCommstring = tcCommstring + "b.asa_vcode,";
                        tcCommstring = tcCommstring + "comr_company_name,";
                        tcCommstring = tcCommstring + "cl.gname,";
                        tcCommstring = tcCommstring + "fa.is_qfc,";
                        tcCommstring = tcCommstring + "decode(fa.is_london_flag,null,'',fa.is_london_flag) as is_london_flag ,";
                        tcCommstring = tcCommstring + "fa.relevant_person,";
                        tcCommstring = tcCommstring + "fa.gender,";
                        tcCommstring = tcCommstring + "userd.name as dname,";
                        tcCommstring = tcCommstring + "z1.dealer_name,";
                        tcCommstring = tcCommstring + "ex.mubc as cback,";
                        tcCommstring = tcCommstring + "ex.exch_name as exchname,";
                        tcCommstring = tcCommstring + "fs.userunder_id familycode,";
                        tcCommstring = tcCommstring + "fs.user_id subbranchcode,";
                        tcCommstring = tcCommstring + "a.doc_client_from,";
                        // b.item_number is returned as Account_Accenttype only to give the loop a
                        // column to fill. The loop overwrites its value in every row for these
                        // selections.
                        tcCommstring = tcCommstring + "b.item_number Account_Accenttype ";

                        tcCommstring = tcCommstring + "from ";
                        tcCommstring = tcCommstring + "acc_transactions a,journal_acc b,client_information cl,branch supplierb,accounts supplieracc,branchsetup ls,";
                        tcCommstring = tcCommstring + "financial_advisor_client_info fa,comm_register comr,dealer_z_code z1 ,";
                        tcCommstring = tcCommstring + "users userd,branchsetup ls1,";
                        tcCommstring = tcCommstring + "user_information ui,branchsetup d,excsetup ex,family_setup fs,users prov ,session_user_info sui3 ";
                        tcCommstring = tcCommstring + ",(select distinct branch_code,link_to from branchsetup where branch_type_num = 5 and link_type = 1) ls2,(select distinct branch_code,link_to from branchsetup where branch_type_num = 5 and link_type = 3) ls3 ";

                        // Here the selection-specific join conditions come first, and lcsession
                        // follows with its leading "and". The date criteria are added after an
                        // explicit " and ".
                        tcCommstring = tcCommstring + "where a.unit <> 0 and fa.sjournalcode = sui3.client_id and prov.userid = a.provider_id and decode(a.sender,null,'a3a5',a.sender) =nvl(z1.dealer_z_code(+),'a3a5') " + lcsession;
                        tcCommstring = tcCommstring + " and " + lcBranchcriteria;
                        tcCommstring = tcCommstring + lcFirmfilter + tcMainstring + tcSubstring + lcJobnumber + lcCommstring;
                        // After lcCommstring come the branch, address, zone-join, zone, region and
                        // named report filters, in that order. Each one starts with its own
                        // "and"/"And", so their order does not change the result.
                        tcCommstring = tcCommstring + lcCommstring + lcSubbranchcode + lcadrlength + lcqueue + lccollected + lcRegionfilter + lcFiltercriteria;
                        tcCommstring = tcCommstring + " and (a.accounttype = " + loVelmera.gnFinancialyear + ") ";
                        tcCommstring = tcCommstring + "and a.item_number = b.item_number AND a.jvno = b.jvno and a.jobnumber = b.jobnumber ";
                        tcCommstring = tcCommstring + "and (a.client_id=fa.client_id) and upper(ltrim(rtrim(a.item_number)))=upper(fa.item_number) ";
                        tcCommstring = tcCommstring + "and instr(nvl(fa.is_delete_flag,'X'),'D') = 0 and cl.client_id=fa.client_id ";
                        tcCommstring = tcCommstring + "and ls.firm_number=a.firm_number and d.firm_number=a.adviser_userid and ls1.firm_number=fa.subbranchcode ";
                        tcCommstring = tcCommstring + "and ls2.link_to(+)=a.subadviserid and ls3.link_to(+)=a.subadviserid and a.subadviserid=comr.user_id(+) ";
                        // supplierb is outer-joined through the client's subupdatesession and
                        // item_number. supplieracc is outer-joined through the upper-cased,
                        // trimmed stock_number.
                        tcCommstring = tcCommstring + "and fa.subupdatesession = supplierb.sessionid(+) and fa.item_number = supplierb.item_number(+) ";
                        tcCommstring = tcCommstring + "and upper(rtrim(ltrim(a.stock_number))) = upper(supplieracc.account_exchange(+)) and userd.userid=a.adviser_userid and ui.user_id=userd.userid ";
                        tcCommstring = tcCommstring + "and a.current_exchange_code=ex.exch_code(+) and a.subadviserid=fs.user_id(+) and a.adviser_userid=fs.userunder_id(+) ";
                        break;
                    case 3:
                        // Selection 3 returns the transaction and journal columns and a short
                        // client part. Its joins are limited to the tables those columns need, and
                        // it has no Account_Accenttype column, so the loop writes its comment
                        // values back into their own columns.
                        tcCommstring = "select ls.br_code AS FIRM, fa.sjournalcode as Client_ID, fa.client_name, ";
                        tcCommstring = tcCommstring + "b.jvno, b.jobnumber, b.dj_or_cj, a.tr_code, a.unit, ";
                        tcCommstring = tcCommstring + "a.ac_code, a.firm_number, a.cb_number, a.type, a.ticket_number, ";
                        tcCommstring = tcCommstring + "a.adviser_userid, a.topup, a.item_number as item_number, a.stock_number, ";
                        tcCommstring = tcCommstring + "Supplierb.comments as comments1, ";
                        tcCommstring = tcCommstring + "b.comments as comments2, ";
                        tcCommstring = tcCommstring + "a.comments as comments3, ";
                        tcCommstring = tcCommstring + "b.cashdate, b.senddate, Supplierb.receipt_date as receipt_date, a.statusdate, a.sender, ";
                        tcCommstring = tcCommstring + "supplieracc.format_short_name as format_short_name, ";
                        tcCommstring = tcCommstring + "decode(fa.is_london_flag,null,'',fa.is_london_flag) as is_london_flag ";
                        tcCommstring = tcCommstring + "from acc_transactions a,journal_acc b,branch supplierb,accounts supplieracc,branchsetup ls,";
                        tcCommstring = tcCommstring + "financial_advisor_client_info fa,dealer_z_code z1 ";
                        // The dealer_z_code match uses a.sender here, not the dealer_number used
                        // by selection 1.
                        tcCommstring = tcCommstring + "where a.unit <> 0 and decode(a.sender,null,'a3a5',a.sender) =nvl(z1.dealer_z_code(+),'a3a5') ";
                        tcCommstring = tcCommstring + "and a.item_number = b.item_number AND a.jvno = b.jvno and a.jobnumber = b.jobnumber " + lcsession;
                        tcCommstring = tcCommstring + " and " + lcBranchcriteria + lcFirmfilter + tcMainstring + tcSubstring + lcJobnumber + lcCommstring;
                        tcCommstring = tcCommstring + lcCommstring + lcSubbranchcode + lcadrlength + " " + lcqueue + lccollected + lcRegionfilter + lcFiltercriteria + " ";
                        tcCommstring = tcCommstring + "and (a.client_id=fa.client_id) and ls.firm_number=a.firm_number ";
                        tcCommstring = tcCommstring + "and fa.subupdatesession = supplierb.sessionid(+) and fa.item_number = supplierb.item_number(+) and upper(rtrim(ltrim(a.stock_number))) = upper(supplieracc.account_exchange(+)) ";
                        tcCommstring = tcCommstring + " and (a.accounttype = " + loVelmera.gnFinancialyear + ") ";
                        break;
                    case 4:
                        // Selection 4 returns client address and contact columns together with the
                        // transaction and journal columns. The only joins are to the branch,
                        // account, branchsetup and client tables.
                        tcCommstring = "select ls.br_code AS FIRM, fa.sjournalcode as Client_ID, fa.client_name, ";
                        tcCommstring = tcCommstring + "fa.title as client_title,";
                        tcCommstring = tcCommstring + "fa.dob, ";
                        tcCommstring = tcCommstring + "fa.address1, ";
                        tcCommstring = tcCommstring + "fa.address2, ";
                        tcCommstring = tcCommstring + "fa.address3, ";
                        tcCommstring = tcCommstring + "fa.address4, ";
                        tcCommstring = tcCommstring + "fa.address5, ";
                        tcCommstring = tcCommstring + "fa.postcode, ";
                        tcCommstring = tcCommstring + "fa.email, ";
                        tcCommstring = tcCommstring + "fa.dealer_userid , ";
                        tcCommstring = tcCommstring + "fa.client_ref_no, ";
                        tcCommstring = tcCommstring + "fa.reference_number, ";
                        tcCommstring = tcCommstring + "b.jvno, ";
                        tcCommstring = tcCommstring + "b.jobnumber, ";
                        tcCommstring = tcCommstring + "a.tr_code, ";
                        tcCommstring = tcCommstring + "b.dj_or_cj, ";
                        tcCommstring = tcCommstring + "a.unit, ";
                        tcCommstring = tcCommstring + "a.ac_code, ";
                        tcCommstring = tcCommstring + "a.firm_number, ";
                        tcCommstring = tcCommstring + "a.cb_number, ";
                        tcCommstring = tcCommstring + "a.type, ";
                        tcCommstring = tcCommstring + "a.ticket_number, ";
                        tcCommstring = tcCommstring + "a.adviser_userid, ";
                        tcCommstring = tcCommstring + "Supplierb.comments as comments1, ";
                        tcCommstring = tcCommstring + "b.comments as comments2, ";
                        tcCommstring = tcCommstring + "a.comments as comments3, ";
                        tcCommstring = tcCommstring + "b.cashdate, ";
                        tcCommstring = tcCommstring + "b.senddate, ";
                        tcCommstring = tcCommstring + "Supplierb.receipt_date as receipt_date, ";
                        tcCommstring = tcCommstring + "a.statusdate, ";
                        tcCommstring = tcCommstring + "a.sender, ";
                        tcCommstring = tcCommstring + "supplieracc.format_short_name as format_short_name,";
                        tcCommstring = tcCommstring + "a.item_number as item_number,";
                        tcCommstring = tcCommstring + "decode(fa.is_london_flag,null,'',fa.is_london_flag) as is_london_flag ,";
                        tcCommstring = tcCommstring + "b.item_number Account_Accenttype ";
                        tcCommstring = tcCommstring + "from acc_transactions a,journal_acc b,branch supplierb,accounts supplieracc,branchsetup ls,";
                        tcCommstring = tcCommstring + "financial_advisor_client_info fa ";
                        tcCommstring = tcCommstring + "where a.item_number = b.item_number AND a.jvno = b.jvno and a.jobnumber = b.jobnumber and (a.client_id=fa.client_id) and ls.firm_number=a.firm_number ";
                        // In this text lcCommstring follows the firm filter directly. That works
                        // because selection 4's lcFirmfilter is either empty or a complete "and
                        // (...)" group.
                        tcCommstring = tcCommstring + " and " + lcBranchcriteria + lcFirmfilter + lcCommstring;
                        tcCommstring = tcCommstring + tcMainstring + tcSubstring + lcJobnumber + lcCommstring + lcSubbranchcode + lcadrlength + lcFiltercriteria + " ";
                        tcCommstring = tcCommstring + "and fa.subupdatesession = supplierb.sessionid(+) and fa.item_number = supplierb.item_number(+) ";
                        tcCommstring = tcCommstring + "and upper(rtrim(ltrim(a.stock_number))) = upper(supplieracc.account_exchange(+)) ";
                        tcCommstring = tcCommstring + " and (a.accounttype = " + loVelmera.gnFinancialyear + ") ";
                        break;
                }
                
                // A new adapter replaces any earlier one on loVelmera.moDataadapter. Fill uses the
                // open connection and, as DbDataAdapter does for a connection that is already
                // open, leaves it open afterwards.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(tcCommstring,
                loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loJournalvoucherdatatable);

                // Every fetched row is visited once. DataTable column lookups by name ignore case
                // when there is no exact match, so the upper-case names Oracle returns for
                // unquoted aliases are found with lower-case keys such as "firm".
                for (lnTotalrowcount = 0; lnTotalrowcount <= loJournalvoucherdatatable.Rows.Count - 1; lnTotalrowcount++)
                {
                    
                    // Only rows whose trimmed is_london_flag is exactly "1" send their three
                    // comments and the firm name through getDecodedstring, with the data session
                    // id and loVelmera. A NULL flag reads as an empty string and takes the plain
                    // branch.
                    if (Convert.ToString(loJournalvoucherdatatable.Rows[lnTotalrowcount]["is_london_flag"]).Trim() == "1")
                    {

                        lccomments1 = getDecodedstring(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments1"].ToString(), tnDatasessionid, loVelmera);

                        lccomments2 = getDecodedstring(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments2"].ToString(), tnDatasessionid, loVelmera);

                        lccomments3 = getDecodedstring(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments3"].ToString(), tnDatasessionid, loVelmera);

                        lcfirmname = getDecodedstring(loJournalvoucherdatatable.Rows[lnTotalrowcount]["firm"].ToString(), tnDatasessionid, loVelmera);
                    }
                    else
                    {
                        // Convert.ToString turns DBNull into an empty string, so NULL comments and
                        // firms reach the Trim calls below as "" and not as null.
                        lccomments1 = Convert.ToString(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments1"]);

                        lccomments2 = Convert.ToString(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments2"]);

                        lccomments3 = Convert.ToString(loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments3"]);

                        lcfirmname = Convert.ToString(loJournalvoucherdatatable.Rows[lnTotalrowcount]["firm"]);

                    }

                    // Selections 1 and 3 write the trimmed values back into their own columns. All
                    // the others join them into account_accenttype as
                    // "comments1|comments2|comments3|firm". Example: "X ", NULL, "Y" and "F" give
                    // "X||Y|F".
                    if (Math.Abs(tnAngleselection) == 1 || Math.Abs(tnAngleselection) == 3)
                    {
                        loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments1"] = lccomments1.Trim();

                        loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments2"] = lccomments2.Trim();

                        loJournalvoucherdatatable.Rows[lnTotalrowcount]["comments3"] = lccomments3.Trim();

                        loJournalvoucherdatatable.Rows[lnTotalrowcount]["firm"] = lcfirmname.Trim();

                    }
                    else
                    {
                        loJournalvoucherdatatable.Rows[lnTotalrowcount]["account_accenttype"] = lccomments1.Trim() + "|" + "" + lccomments2.Trim() + "|" + "" + lccomments3.Trim() + "|" + "" + lcfirmname.Trim();
                    }
                }

                // On success the table is returned with the connection still open, ready for the
                // caller's next call.
                return loJournalvoucherdatatable;
            }
            catch (Exception loe)
            {
                // lnErrlno stays 0 unless the stack trace carries ":line N" information. That
                // information appears only when debug symbols are available.
                lnErrlno = 0;
                if (System.Text.RegularExpressions.Regex.IsMatch(loe.StackTrace, "line "))
                {
                    // Conversion.Val of the match position requires "line " to occur after the
                    // first character of the stack trace before any parsing is tried.
                    if (Conversion.Val(System.Text.RegularExpressions.Regex.Match(loe.StackTrace, "line ").Index) > 0)
                    {
                        // TryParse sets lnErrlno to 0 if the captured digits cannot be read as an
                        // int.
                        int.TryParse(System.Text.RegularExpressions.Regex.Match(loe.StackTrace, @":line (\d+)").Groups[1].Value, out lnErrlno);
                    }
                }

                // The message takes the form "Error: <message>", a newline, then "Method:
                // getJournalvoucher #Line: N". GetCurrentMethod supplies the method name.
                loVelmera.gcErrormessage = "Error: " + loe.Message + Environment.NewLine + "Method: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " #Line: " + lnErrlno;
                // The connection is closed on any exception, so after a failure the caller must
                // reopen it before the next query.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The error log call gets a fixed label, the stack trace, the built message, the
                // session firm, the user id joined directly with the login IP, and the SQL text
                // built so far.
                loVelmera.WriteToErrorLog("Stored Proc: PROC_LDL_CASHBOOK_HELPERS", loe.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, tcCommstring);
                // Callers must test for null, because this is also what the bitness and connection
                // checks return.
                return null;

            }
        }

    }
}
