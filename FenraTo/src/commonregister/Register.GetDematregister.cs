/*
 * Builds one Oracle SELECT as a string from the caller's filters and branch context, runs it on
 * the connection held by loVelmera, and returns the rows as a DataTable. It first checks that the
 * connection is open, that a 32-bit process is not running on a 64-bit system, and that a
 * settlement filter was given. Then it assembles subbroker or dealer restrictions, a BUSTRANTYPE,
 * ISIN and folio condition, an optional credit-view subquery for selection 2, and two angle-sheet
 * queries joined by UNION ALL. Results and failures both travel through loVelmera: the adapter is
 * stored on it, gcErrormessage receives a row count or an error text, and the connection is closed
 * before every return once the first check has passed.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;

namespace commonregister
{
    public partial class Register
    {
        /// <summary>
        /// Returns the filled table, or null after writing the reason into
        /// loVelmera.gcErrormessage. The caller must open loVelmera.gcConn first, and this method
        /// closes it. tcScripfilter and tcClientfilter are comma-separated lists, and
        /// tcSettlementfilter is an SQL condition used verbatim. tnAngleselection 2 with BUY or
        /// SELL adds the credit-view rows, and tlIgnoredate drops the date range from the two
        /// angle-sheet queries only.
        /// </summary>
        public DataTable getDematregister(int tnAngleselection, string tcSettlementfilter, string tcTransactiontype, Velmera.ldclasslibrary loVelmera, DateTime tdStartdate, DateTime tdEnddate, string tcScripfilter, string tcClientfilter, bool tlIgnoredate)
        {
            // Declared outside the try so the catch block can log whatever SQL had been built when
            // the failure happened; it stays empty if the error comes before query building.
            string lsSql = string.Empty;
            // Created before the query runs and returned only on success; failures return null
            // instead of a partly filled table.
            DataTable loDemattable = new DataTable();
                        
            // Both fragments begin with AND so they can be appended after an existing WHERE
            // clause; left empty, they add no restriction.
            string gsBranchfilter, gsClientfilter;
            int lnBustrantype, lnBustranothertype;
            string gcBustrantypefilter;

            try
            {
                // Any state other than Open, including Connecting or Broken, is rejected. The
                // connection is not closed on this exit because it is not open, while every later
                // exit closes it.
                if (!(loVelmera.gcConn.State == ConnectionState.Open))
                {
                    loVelmera.gcErrormessage = "Database connection not opened.";
                    return null;
                }

                // is 64 bit
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!(Environment.Is64BitProcess))
                    {
                        loVelmera.gcErrormessage = "Please run the program as x86 or x64 liked (using Target as Any CPU or X64).";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }

                }
                // The settlement filter must be non-empty even though only the BUY and SELL
                // subqueries under selection 2 read its text; for other selections it is checked
                // and then not used.
                if (String.IsNullOrEmpty(tcSettlementfilter))
                {
                    loVelmera.gcErrormessage = "Enter the Common Settlement for which Angle Sheet is to be generated.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                        loVelmera.gcConn.Close();
                    return null;
                }

                // Reset before the branch checks so that users outside the restricted branch range
                // get no subbroker or dealer condition at all.
                gsBranchfilter = string.Empty;
                gsClientfilter = string.Empty;

                //to filter records based on subbroker
                if (loVelmera.gcBranchid.Substring(0, 1) == "2")
                {
                    if (loVelmera.gcBranchid != "2000")
                    {
                        // With gnSubho set to 1 the restriction is a SUBBROKER list built from
                        // gaSubbranchho; otherwise it is a single dealercode equality on
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int _myi;
                            _myi = 1;
                            // The '-' placeholder keeps the IN list valid when the array is empty
                            // and lets every real entry be written with a leading comma.
                            gsBranchfilter = " AND SUBBROKER IN ('-'";
                            // Entries are added in order until the next one is blank. With
                            // {"A","B",""} the loop writes ,'A', sees B, writes ,'B', sees the
                            // blank, closes the list and stops, giving AND SUBBROKER IN ('-' ,'A'
                            // ,'B'). The first entry is added without a blank check.
                            for (_myi = 0; _myi <= loVelmera.gaSubbranchho.Length - 1; _myi++)
                            {
                                // Single quotes inside an entry are doubled so the value stays one
                                // SQL string literal; a null entry becomes an empty literal.
                                gsBranchfilter = gsBranchfilter + " ,'" + (loVelmera.gaSubbranchho[_myi] ?? string.Empty).Replace("'", "''") + "'";
                                if (_myi + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (!(loVelmera.gaSubbranchho[_myi + 1].Trim() == String.Empty))
                                    {
                                        gsBranchfilter = gsBranchfilter + " ";
                                    }
                                    else
                                    {
                                        gsBranchfilter = gsBranchfilter + ") ";
                                        break;
                                    }
                                }
                            }

                            // Closes the list when the loop ran to the end of the array without
                            // meeting a blank entry; an empty array yields IN ('-').
                            if (!gsBranchfilter.EndsWith(") "))
                            {
                                gsBranchfilter = gsBranchfilter + ") ";
                            }

                            //+++ Dealer Cross / Open : used by Broker to view customer's accounts under various subbrokers

                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1
                               || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                _myi = 0;
                                gsClientfilter = gsClientfilter + " and dealercode IN ('-'";
                                for (_myi = 0; _myi <= loVelmera.gaSubbranchcode.Length - 1; _myi++)
                                {
                                    string lsSubbranchcode = (loVelmera.gaSubbranchcode[_myi] ?? string.Empty).Replace("'", "''");
                                    // The first matching flag picks the branch, but every branch
                                    // appends the same escaped code, some with one trailing space,
                                    // so the list does not depend on which flag is set;
                                    // gnRelationshipfilter reaches the final else.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "'";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "' ";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "' ";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "' ";
                                    }
                                    else
                                    {
                                        gsClientfilter = gsClientfilter + " ,'" + lsSubbranchcode + "' ";
                                    }
                                    // As in the subbroker loop, a blank following entry closes the
                                    // parenthesis and ends the loop.
                                    if (_myi + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (!(loVelmera.gaSubbranchcode[_myi + 1].Trim() == String.Empty))
                                        {
                                            gsClientfilter = gsClientfilter + " ";
                                        }
                                        else
                                        {
                                            gsClientfilter = gsClientfilter + ") ";
                                            break;
                                        }
                                    }
                                }

                                // Adds the closing parenthesis when every code was used; an empty
                                // gaSubbranchcode gives and dealercode IN ('-').
                                if (!gsClientfilter.EndsWith(") "))
                                {
                                    gsClientfilter = gsClientfilter + ") ";
                                }
                            }
                        }
                        else
                        {
                            // Without gnSubho the user's own gcBranchcode is the only dealer code
                            // allowed, and gsClientfilter stays empty.
                            gsBranchfilter = " and dealercode = '" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "' ";
                        }
                    }
                }

                // Zero is the default for both codes, so ALL and any type not listed below end up
                // filtering on BUSTRANTYPE 0.
                lnBustrantype = 0;
                lnBustranothertype = 0;

                // Each known type maps to a code and its negative, and the filter built next
                // accepts both values. BUY and BONUS share code 2. Matching is exact and
                // case-sensitive, so a lower-case type falls to the default.
                switch (tcTransactiontype)
                {
                    case "BUY":
                    case "BONUS":
                        lnBustrantype = 2;
                        lnBustranothertype = -2;
                        break;
                    case "CDSLRECEIPT":
                        lnBustrantype = 3;
                        lnBustranothertype = -3;
                        break;
                    case "CDSLDELIVERY":
                        lnBustrantype = 4;
                        lnBustranothertype = -4;
                        break;
                    case "CDSLENTITLMENT":
                        lnBustrantype = 5;
                        lnBustranothertype = -5;
                        break;
                    case "OFFMARTRANSIN":
                        lnBustrantype = 1;
                        lnBustranothertype = -1;
                        break;
                    case "SEP":
                        lnBustrantype = 9;
                        lnBustranothertype = -9;
                        break;
                    case "DEMERCHAND":
                        lnBustrantype = 7;
                        lnBustranothertype = -7;
                        break;
                    case "DEMERDEBIT":
                        lnBustrantype = 10;
                        lnBustranothertype = -10;
                        break;
                    case "BUYDEBIT":
                        lnBustrantype = 11;
                        lnBustranothertype = -11;
                        break;
                    case "ALL":
                        lnBustrantype = 0;
                        lnBustranothertype = 0;
                        break;
                    case "TSI":
                        lnBustrantype = 13;
                        lnBustranothertype = -13;
                        break;
                    case "SELL":
                        lnBustrantype = 14;
                        lnBustranothertype = -14;
                        break;
                    case "TRANREAL":
                        lnBustrantype = 15;
                        lnBustranothertype = -15;
                        break;
                    default:
                        break;
                }

                gcBustrantypefilter = string.Empty;
                // DEMEROPEN is the only type that adds no BUSTRANTYPE condition, so its query
                // keeps every transaction type. For SELL the fragment is and (BUSTRANTYPE = 14 or
                // BUSTRANTYPE = -14).
                if (!(tcTransactiontype == "DEMEROPEN"))
                {
                    gcBustrantypefilter = " and (BUSTRANTYPE = " + lnBustrantype + " or BUSTRANTYPE = " + lnBustranothertype + ")";
                }

                if (!(String.IsNullOrEmpty(tcScripfilter)))
                {
                    // A comma-separated list becomes an IN list: A,B gives and isin in ('A','B').
                    // Quotes are doubled before commas are turned into delimiters, so an
                    // apostrophe in a value stays escaped. Spaces are kept, so A, B looks for ' B'
                    // with its leading space.
                    gcBustrantypefilter = gcBustrantypefilter + " and isin in ('" + tcScripfilter.Replace("'", "''").Replace(",", "','") + "')";
                }

                if (!(String.IsNullOrEmpty(tcClientfilter)))
                {
                    // Folio values are expanded the same way as the scrip list and appended to the
                    // same fragment, so both restrictions follow the transaction type condition.
                    gcBustrantypefilter = gcBustrantypefilter + " and folio in ('" + tcClientfilter.Replace("'", "''").Replace(",", "','") + "')";
                }

                lsSql = string.Empty;

                // Selection 2 with BUY or SELL starts the statement with a subquery over
                // Iss_reip_ddno_credit_view, aliased s and ended by UNION ALL, so its rows are
                // stacked with the angle-sheet rows added below. Any other transaction type leaves
                // the statement empty at this point.
                if (tnAngleselection == 2)
                {
                    switch (tcTransactiontype)
                    {
                        case "BUY":

                            // The outer select recasts the quantity and angle columns with
                            // TO_NUMBER and SERIAL_NO with TO_CHAR, and ends with the settlement
                            // columns taken from the inner select through alias s.
                            lsSql += " SELECT   FIRMNUMBER, FOLIO, ACCOUNTNO, ISIN, BROKER, CLISUBBROKER, SUBBROKER, FIRSTHOLDERNAME,";
                            lsSql += " SESSION_NO, TO_CHAR (SERIAL_NO) AS SERIAL_NO,";
                            lsSql += " TO_NUMBER(MCX_QTY) AS MCX_QTY,";
                            lsSql += " TO_NUMBER (NSE_QTY) AS NSE_QTY,";
                            lsSql += " TO_NUMBER (BSE_QTY) AS BSE_QTY,";
                            lsSql += " TO_NUMBER(TTLANGLE) AS TTLANGLE, TRANNO,";
                            // gcFirmnumber is written into the SQL text itself, so its value
                            // becomes a constant expression repeated on every row as DP.
                            lsSql += loVelmera.gcFirmnumber + " AS DP,";

                            lsSql += "s.settlementno,";
                            lsSql += "s.settlementtype";
                            if (lnBustrantype == 2) { lsSql += " ,s.bustrantype"; }
                            lsSql += " FROM (";
                            // Each lookup column is a scalar subquery keyed on CLIENTACCOUNTNO. A
                            // client with no match gets NULL, and more than one matching row makes
                            // Oracle raise an error, which reaches the catch block.
                            lsSql = lsSql + "SELECT (SELECT (FIRMNUMBER) FROM  EXTCLITRA WHERE ACCOUNTNO = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRMNUMBER,";
                            lsSql += " (SELECT folio FROM extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS FOLIO,";
                            lsSql += " (SELECT accountno FROM extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS ACCOUNTNO,";
                            lsSql += " IssReceiptBalance.ISIN,IssReceiptBalance.BROKER, IssReceiptBalance.CLISUBBROKER, IssReceiptBalance.SUBBROKER,";
                            lsSql += " (SELECT (Firstholdername) FROM  extclimaster WHERE match_accountno = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRSTHOLDERNAME,";
                            // ----07/07/2011 : Replaced CDSLBSERECQTY + NSEERECQTY + MCXRECQTY with TRANQTY
                            lsSql += " IssReceiptBalance.TRANQTY,                           ";
                            lsSql += " NVL(IssReceiptBalance.SESSION_NO, 0) AS SESSION_NO, IssReceiptBalance.SERIAL_NO,";
                            lsSql += " IssReceiptBalance.MCX_QTY,IssReceiptBalance.NSE_QTY,IssReceiptBalance.BSE_QTY,IssReceiptBalance.TTLANGLE,IssReceiptBalance.TRANNO,";
                            lsSql += " IssReceiptBalance.SETTLEMENTNO, IssReceiptBalance.SETTLEMENTTYPE, IssReceiptBalance.BUSTRANTYPE";
                            lsSql += " FROM Iss_reip_ddno_credit_view IssReceiptBalance";

                            //--- 11/Nov/2011 : Added isreceipt
                            lsSql += " WHERE   (IssReceiptBalance.Isreceipt = 1) and " + tcSettlementfilter;
                            // The dates are sent as day/month/year text and parsed back with the
                            // matching mask, so only the calendar date of each DateTime is used,
                            // and BETWEEN includes both ends.
                            lsSql += " AND (IssReceiptBalance.tradedate Between to_date('";
                            lsSql += tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') AND to_date('";
                            lsSql += tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') )";

                            //---11-03-2013 : subbrokerwise filter
                            lsSql += " " + gsBranchfilter + " ";
                            // Only the BUY subquery applies the dealer-code list; the SELL
                            // subquery below uses the branch fragment alone.
                            lsSql += " " + gsClientfilter + " ";

                            lsSql += " " + gcBustrantypefilter + " ";

                            // Only credit-view rows with releasetype 0 are kept.
                            lsSql += " AND releasetype = 0 ";

                            lsSql += " ) s UNION ALL ";

                            break;
                        case "SELL":
                            // SELL resets the statement and builds the same subquery shape as BUY,
                            // with an extra constant ISRECEIPT column in the inner select and no
                            // BUSTRANTYPE column.
                            lsSql = string.Empty;
                            lsSql += " SELECT   FIRMNUMBER, FOLIO, ACCOUNTNO, ISIN, BROKER, CLISUBBROKER, SUBBROKER, FIRSTHOLDERNAME,";
                            lsSql += " SESSION_NO, TO_CHAR (SERIAL_NO) AS SERIAL_NO,";
                            lsSql += " TO_NUMBER(MCX_QTY) AS MCX_QTY,";
                            lsSql += " TO_NUMBER (NSE_QTY) AS NSE_QTY,";
                            lsSql += " TO_NUMBER (BSE_QTY) AS BSE_QTY,";
                            lsSql += " TO_NUMBER(TTLANGLE) AS TTLANGLE, TRANNO,";
                            lsSql += loVelmera.gcFirmnumber + " AS DP,";

                            lsSql = lsSql + " s.settlementno,";
                            lsSql += "s.settlementtype";

                            lsSql += " FROM (";
                            lsSql = lsSql + "SELECT (SELECT (FIRMNUMBER) FROM  EXTCLITRA WHERE ACCOUNTNO = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRMNUMBER,";
                            lsSql += " (SELECT folio FROM extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS FOLIO,";
                            lsSql += " (SELECT accountno FROM extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS ACCOUNTNO,";
                            lsSql += " IssReceiptBalance.ISIN,IssReceiptBalance.BROKER, IssReceiptBalance.CLISUBBROKER, IssReceiptBalance.SUBBROKER,";
                            lsSql += " (SELECT (Firstholdername) FROM  extclimaster WHERE match_accountno = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRSTHOLDERNAME,";
                            // ----07/07/2011 : Replaced CDSLBSERECQTY + NSEERECQTY + MCXRECQTY with TRANQTY
                            lsSql += " IssReceiptBalance.TRANQTY ,                          ";
                            lsSql += " NVL(IssReceiptBalance.SESSION_NO, 0) AS SESSION_NO, IssReceiptBalance.SERIAL_NO,";
                            lsSql += " IssReceiptBalance.MCX_QTY,IssReceiptBalance.NSE_QTY,IssReceiptBalance.BSE_QTY,IssReceiptBalance.TTLANGLE,IssReceiptBalance.TRANNO,";
                            lsSql += " 1 as ISRECEIPT, ";
                            lsSql += " IssReceiptBalance.SETTLEMENTNO, IssReceiptBalance.SETTLEMENTTYPE";
                            lsSql += " FROM Iss_reip_ddno_credit_view IssReceiptBalance";

                            //--- 11/Nov/2011 : Added isreceipt
                            lsSql += " WHERE   (IssReceiptBalance.Isreceipt = 1) and " + tcSettlementfilter;
                            lsSql += " AND (IssReceiptBalance.tradedate Between to_date('";
                            lsSql += tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') AND to_date('";
                            lsSql += tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') )";
                            lsSql = lsSql + "  " + gsBranchfilter + " ";

                            lsSql += " " + gcBustrantypefilter + " ";

                            lsSql += " AND releasetype = 0 ";

                            lsSql = lsSql + " ) s UNION ALL ";

                            break;
                        default:
                            lsSql = string.Empty;
                            break;
                    }
                }
                else
                {
                    lsSql = " Select FIRMNUMBER, NVL(CLIENTFOLIO, '*No Folio*') AS FOLIO, ACCOUNTNO, ISIN,";
                }
                // Missing lookups are replaced by the placeholder texts '*No DP*' and '**No
                // Folio**' instead of NULL, so rows without a client match still show in the
                // result.
                lsSql += " SELECT   NVL((SELECT (FIRMNUMBER) FROM EXTCLITRA WHERE ACCOUNTNO = IssReceiptBalance.CLIENTACCOUNTNO), '*No DP*') AS FIRMNUMBER, ";
                lsSql += " NVL((SELECT folio FROM  extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO), '**No Folio**') AS FOLIO, ";
                lsSql += " (SELECT accountno FROM  extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS ACCOUNTNO, ";
                lsSql += " IssReceiptBalance.ISIN,IssReceiptBalance.BROKER, IssReceiptBalance.CLISUBBROKER, IssReceiptBalance.SUBBROKER,";
                lsSql += " (SELECT (Firstholdername) FROM   extclimaster WHERE match_accountno = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRSTHOLDERNAME,";

                lsSql += " NVL(IssReceiptBalance.SESSION_NO, 0) AS SESSION_NO, TO_CHAR(IssReceiptBalance.SERIAL_NO) AS SERIAL_NO,";
                lsSql += " TO_NUMBER(IssReceiptBalance.MCX_QTY) AS MCX_QTY,TO_NUMBER(IssReceiptBalance.NSE_QTY) AS NSE_QTY,TO_NUMBER(IssReceiptBalance.BSE_QTY) AS BSE_QTY,TO_NUMBER(IssReceiptBalance.TTLANGLE) AS TTLANGLE,IssReceiptBalance.TRANNO,";
                lsSql += " IssReceiptBalance.SETTLEMENTNO,";

                // An empty literal is NULL in Oracle, so DDNO comes back empty in every row of
                // this part.
                lsSql += "'' AS DDNO, OTHERBRANCHCODE ";

                lsSql += " FROM Demat_Angle_Sheet IssReceiptBalance";

                // Rows are limited to the caller's own branch through OTHERBRANCHCODE; the
                // subbroker and dealer fragments are not applied here. A null gcBranchcode becomes
                // '', which Oracle reads as NULL, so no row matches.
                lsSql += " WHERE OTHERBRANCHCODE = '" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "' ";

                // tlIgnoredate lifts the date range for the two angle-sheet queries only; the
                // credit-view subquery always keeps it.
                if (tlIgnoredate == false)
                {
                    lsSql += " AND (IssReceiptBalance.tradedate Between to_date('";
                    lsSql += tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') AND to_date('";
                    lsSql += tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') )";
                }

                // The fragment begins with and, so it chains onto the WHERE clause. For DEMEROPEN
                // with no scrip or client list it is empty and adds nothing.
                lsSql += gcBustrantypefilter;


                // The second query repeats the first column for column against
                // Demat_Angle_Sheet_CR with the same branch, date and type filters; UNION ALL
                // keeps duplicate rows from both tables.
                lsSql = lsSql + " UNION ALL ";

                lsSql = lsSql + "SELECT   NVL((SELECT (FIRMNUMBER) FROM   EXTCLITRA WHERE ACCOUNTNO = IssReceiptBalance.CLIENTACCOUNTNO), '*No DP*') AS FIRMNUMBER, ";
                lsSql = lsSql + " NVL((SELECT folio FROM   extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO), '**No Folio**') AS FOLIO,";
                lsSql = lsSql + " (SELECT accountno FROM  extaccbalance WHERE accountNo = IssReceiptBalance.CLIENTACCOUNTNO) AS ACCOUNTNO,";
                lsSql = lsSql + " IssReceiptBalance.ISIN,IssReceiptBalance.BROKER, IssReceiptBalance.CLISUBBROKER, IssReceiptBalance.SUBBROKER,";
                lsSql = lsSql + " (SELECT (Firstholdername) FROM  extclimaster WHERE match_accountno = IssReceiptBalance.CLIENTACCOUNTNO) AS FIRSTHOLDERNAME,";

                lsSql = lsSql + " NVL(IssReceiptBalance.SESSION_NO, 0) AS SESSION_NO, TO_CHAR(IssReceiptBalance.SERIAL_NO) AS SERIAL_NO,";
                lsSql = lsSql + " TO_NUMBER(IssReceiptBalance.MCX_QTY) AS MCX_QTY,TO_NUMBER(IssReceiptBalance.NSE_QTY) AS NSE_QTY,TO_NUMBER(IssReceiptBalance.BSE_QTY) AS BSE_QTY,TO_NUMBER(IssReceiptBalance.TTLANGLE) AS TTLANGLE,IssReceiptBalance.TRANNO,";
                lsSql = lsSql + " IssReceiptBalance.SETTLEMENTNO,";
                lsSql = lsSql + " '' AS DDNO, OTHERBRANCHCODE ";
                lsSql = lsSql + " FROM Demat_Angle_Sheet_CR IssReceiptBalance";
                lsSql = lsSql + " WHERE OTHERBRANCHCODE = '" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "' ";
                if (tlIgnoredate == false)
                {
                    lsSql = lsSql + " AND (IssReceiptBalance.tradedate Between to_date('";
                    lsSql = lsSql + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') AND to_date('";
                    lsSql = lsSql + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') )";
                }

                lsSql += gcBustrantypefilter;

                // In a UNION the ORDER BY sorts the combined rows, ascending by BSE_QTY and then
                // NSE_QTY.
                lsSql += " ORDER BY BSE_QTY, NSE_QTY";

                // The adapter is stored on loVelmera, replacing whatever adapter an earlier call
                // left there. Fill leaves an already open connection open, hence the explicit
                // close after it.
                loVelmera.moDataadapter = new OracleDataAdapter(lsSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDemattable);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // On success gcErrormessage carries a row count such as Total Count 12, so callers
                // read the same field for both outcomes and tell them apart by the null return.
                loVelmera.gcErrormessage = "Total Count " + loDemattable.Rows.Count.ToString();

                return loDemattable;
            }
            catch (Exception lpErr)
            {
                string _ErrLineNo;
                _ErrLineNo = string.Empty;
                if (System.Text.RegularExpressions.Regex.IsMatch(lpErr.StackTrace, @":line"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lpErr.StackTrace, ":line").Index > 0)
                    {
                        _ErrLineNo = lpErr.StackTrace.Substring(System.Text.RegularExpressions.Regex.Match(lpErr.StackTrace, ":line").Index + 6);
                    }
                }

                // GetCurrentMethod names this method, so the message reads Error Stage :
                // getDematregister followed by the extracted line text.
                loVelmera.gcErrormessage = "Error : " + lpErr.Message + Environment.NewLine + "Error Stage : " + System.Reflection.MethodBase.GetCurrentMethod().Name + "; Line No. : " + _ErrLineNo;

                // The connection is closed here too, so a failed query does not leave it open.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                // The log entry receives the user id and login address joined without a separator,
                // plus the SQL built so far, which is partial or empty when the failure came
                // before the statement was complete.
                loVelmera.WriteToErrorLog("Main", lpErr.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lsSql);

                // Here the reason is kept both in gcErrormessage and in the error log, unlike the
                // earlier validation returns, which only set the message.
                return null;
            }

        }
    }
}
