/*
 * Builds and runs one large brokerage-detail query on the Oracle connection held by the Velmera
 * library object. It returns the rows as a DataTable, or null on failure. GetText joins
 * StringTable entries into SQL text, and getBrokeragedetail chains many such pieces in four
 * consecutive blocks. Each block rebuilds its own exchange, book type, settlement, date, firm,
 * branch, product and transaction filters before appending them. The angle selection value picks
 * the column, grouping and ordering pieces in every block and in the closing part. The first three
 * blocks pass their lists through BindInList into one shared OracleParameter list, which is bound
 * when Boundadapter runs the finished text; the fourth block writes those values into the text
 * directly, and status and errors go back through loVelmera.gcErrormessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Reflection;
using ldclasslibrary = LdAddon.ldclasslibrary;
using velmera = Velmera.ldclasslibrary;
namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Joins the text StringTable.Get returns for each id, in argument order and with no
        /// separator, so GetText(a, b) equals GetText(a) + GetText(b). With no ids it returns an
        /// empty string. Every SQL fragment below that is not a C# literal comes through here, so
        /// changing or reordering an id changes the query text at exactly that spot.
        /// </summary>
        private static string GetText(params int[] taIds)
        {
            StringBuilder lcText = new StringBuilder();
            // The params array keeps the caller's order, and the query's correctness depends on
            // that order, since pieces are concatenated without spaces or separators being added
            // here.
            foreach (int lnId in taIds)
            {
                lcText.Append(StringTable.Get(lnId));
            }
            return lcText.ToString();
        }

        /// <summary>
        /// Returns the filled DataTable, or null when the connection is not open, when a 32-bit
        /// process runs on a 64-bit OS, or when anything throws. Each tnEntire… flag works as an
        /// all-values switch: 0 applies the matching list or filter, and any other value drops it.
        /// tnAngleselection drives the layout: 4, 44, 1004 and 1044 are the detail angles, 1 to 5
        /// and 1002 to 1005 are further report angles, and any value above 1000 adds extra pieces
        /// at fixed points throughout.
        /// </summary>
        public DataTable getBrokeragedetail(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, DateTime tdStartdate, DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string tcFirmFilter, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, int tnEntireproduct, string tcProductfilter, int tnIncludeotherincome, string tcFinalfilter, string tcSortorder, int tnAscdesc)
        {
            // Declared before the try so that the catch block can hand whatever text was built up
            // to the failure to WriteToErrorLog.
            string QryStr = string.Empty;
            // Shared by every BindInList call in the first three blocks and handed to Boundadapter
            // together with the finished text. The placeholders BindInList returns and the entries
            // in this list travel together, so a fragment built through BindInList must not be
            // dropped from QryStr on its own.
            List<OracleParameter> loParameters = new List<OracleParameter>();
            try
            {
                // The connection is never opened here, so the caller must open gcConn first. On
                // this early return the connection is left as it is, and no query text is built.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection not open.";
                    return null;
                }
                // Refuses to run when the OS is 64-bit but the process is 32-bit. Unlike the check
                // above, this path closes the already open connection before returning null, so
                // the caller must reopen it before calling any query again.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "Machine is 64 but process in 32. Contact application support.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                string lcExchangestring = string.Empty;
                string tcBooktypestring = string.Empty;
                string tcSettlementstring = string.Empty;
                string tcDatestring = string.Empty;
                string tcFirmstring = string.Empty;
                // Filled only at the very end. On any early return or exception it is discarded,
                // and null is returned instead.
                DataTable rsReturn = new DataTable();
                string lcBranchstring = string.Empty;
                // These two ifnull expressions are spliced between fixed pieces in the first three
                // blocks, so a null dealer code takes part in the text as an empty string.
                string lcCurrdealerreplaced = "ifnull(cur_dealercode,'')";
                string lcDealerreplaced = "ifnull(dealercode,'')";
                // Becomes true only inside the sub-HO branch path, when any of the eight per-user
                // filter flags on loVelmera is 1, and it is never reset. Once the first block sets
                // it, every later block also appends its filter-used pieces and its branch-code
                // list.
                bool llisfilterused = false;
                // Loop index for the branch-list loops of the second, third and fourth blocks; the
                // first block uses lnSubbranchindex for the same loops.
                int i;
                // Marks the detail angles 4, 44, 1004 and 1044. In every block it selects the
                // widest column and closing pieces, and at the end it selects the detail-specific
                // outer text with security, caller filter and sort handling.
                bool llDetailangle = tnAngleselection == 4 || tnAngleselection == 1004 || tnAngleselection == 44 || tnAngleselection == 1044;
                // Covers 1 to 5, 44, 1002 to 1005 and 1044. So 1001, and any value above 1005
                // other than 1044, skips the report column runs, even though values above 1000
                // still receive their own extra pieces.
                bool llReportangle = (tnAngleselection >= 1 && tnAngleselection <= 5) || tnAngleselection == 44 || (tnAngleselection >= 1002 && tnAngleselection <= 1005) || tnAngleselection == 1044;

                // An exchange list is applied only when tcExchangecode holds non-blank text and
                // tnEntireexchange is 0; otherwise lcExchangestring stays empty. The codes are
                // passed to BindInList with the name exchangecode and the shared parameter list,
                // and the text it returns is placed inside in(...).
                if (tcExchangecode != null && tcExchangecode.Trim() != string.Empty)
                {
                    lcExchangestring = tnEntireexchange == 0 ? "and fxc.exchangecode in(" + financialsummary.finadetails.BindInList(tcExchangecode, "exchangecode", loParameters) + ")" : "";
                }

                // The book-type list needs both the whole-exchange flag and the whole-book-type
                // flag to be 0. Choosing all exchanges therefore drops it, even when
                // tnEntirebooktype is 0 and codes were supplied.
                if (tcBooktypecode != null && tcBooktypecode.Trim() != string.Empty)
                {
                    tcBooktypestring = tnEntireexchange == 0 && tnEntirebooktype == 0 ? "and fxc.Booktype in(" + financialsummary.finadetails.BindInList(tcBooktypecode, "booktypecode", loParameters) + ")" : "";
                }
                tcSettlementstring = "";
                // Settlement numbers are filtered under the same two flags. Both bounds at 0 mean
                // no settlement filter, and equal bounds give an equality test: 7 and 7 give ' and
                // fxc.bill_num = 7 '. Otherwise the bounds give a range: 3 and 9 give 'and
                // fxc.bill_num between 3 and 9 '. The numbers go into the text as written, and a
                // start above the end is passed through unchanged.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    if (tnStartsettlement == 0 && tnEndSettlement == 0)
                    {
                        tcSettlementstring = "";
                    }
                    else if (tnStartsettlement == tnEndSettlement)
                    {
                        tcSettlementstring = " and fxc.bill_num = " + tnStartsettlement + " ";
                    }
                    else
                    {
                        tcSettlementstring = "and fxc.bill_num between " + tnStartsettlement + " and " + tnEndSettlement + " ";
                    }
                }
                tcDatestring = "";
                // Dates are written as yyyy-MM-dd and converted with To_date using the same mask,
                // so the format string on both sides must stay in step. Equal start and end dates
                // give an equality on trandate; otherwise they give an inclusive between range.
                // Only the date part is written, so any time of day on either DateTime is dropped.
                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        if (tdStartdate == tdEnddate)
                        {
                            tcDatestring = " and fxc.trandate = To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                        else
                        {
                            tcDatestring = "and fxc.trandate between To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd') and To_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                    }
                }
                // With tnIgnorefirmnumber at 0, rows are limited to the logged-in firm in
                // gcFirmnumber, written straight into the text. Any other value uses the firm list
                // in tcFirmFilter, passed to BindInList as firmfilter. In this first block the
                // column is unqualified, while the later blocks prefix it with fxc.
                tcFirmstring = tnIgnorefirmnumber == 0 ? "and firmnumber= " + loVelmera.gcFirmnumber + "" : "and firmnumber in(" + financialsummary.finadetails.BindInList(tcFirmFilter, "firmfilter", loParameters) + ")";

                string lcSublimitsselectque = "";
                string lcBranchleft = "";
                int lnSubbranchindex;

                // Branch-level limits apply only when gcBranchid starts with 1 and is not the
                // literal id excluded on the next check. Every other login gets neither
                // lcSublimitsselectque nor lcBranchleft, so only the caller's own filters limit
                // its rows. Substring(0, 1) needs gcBranchid to have at least one character; an
                // empty or null id throws, and the method returns null through the catch.
                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "10020")
                    {
                        // gnSubho at 1 limits rows to the HO codes in gaSubbranchho and, when a
                        // per-user filter flag is set, also to the codes in gaSubbranchcode. Any
                        // other value limits rows to the single gcBranchcode, as handled in the
                        // else branch below.
                        if (loVelmera.gnSubho == 1)
                        {
                            lnSubbranchindex = 1;
                            // Up to 75 HO codes, or any number of codes for an individual login,
                            // are written out as a literal in-list. Longer lists for other logins
                            // switch to a subquery on the user-branch mapping, keyed by firm
                            // number and user id.
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (";
                                // Writes the codes quoted and comma-separated, and stops at the
                                // first blank entry. When the next entry is blank, it closes with
                                // ,'') and breaks; otherwise the last entry closes with ). For
                                // example, A, B, blank gives in ('A','B',''), while A, B gives in
                                // ('A','B'). Entries after the first blank one are ignored.
                                for (lnSubbranchindex = 0; lnSubbranchindex <= loVelmera.gaSubbranchho.Length - 1; lnSubbranchindex++)
                                {
                                    lcSublimitsselectque = lcSublimitsselectque + "'" + loVelmera.gaSubbranchho[lnSubbranchindex] + "'";
                                    if (lnSubbranchindex + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[lnSubbranchindex + 1].Trim() != string.Empty)
                                        {
                                            lcSublimitsselectque += ",";
                                        }
                                        else
                                        {
                                            lcSublimitsselectque += ",'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSublimitsselectque += ")";
                                    }
                                }
                            }
                            else
                            {
                                // The firm number and user id are written into the subquery text
                                // directly, so the list is resolved by the database at run time
                                // rather than from gaSubbranchho.
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (select fyh.sub_branch_code from gtbl_user_branch_mapping uj  join gmst_hlogin " +
                                                     "where firmnumber= " + loVelmera.gcFirmnumber +
                                                     " and gmst_login.userid='" + loVelmera.gcUserid +
                                                     "') ";
                                lcSublimitsselectque += "';";
                            }
                            // Any one of the eight per-user filter flags switches on the extra
                            // branch-code list built from gaSubbranchcode and sets llisfilterused,
                            // which adds a filter-used piece to each block. gnRelationshipfilter
                            // counts in this test but has no branch of its own in the chain below,
                            // so it falls to the final else.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                llisfilterused = true;
                                lnSubbranchindex = 0;
                                lcBranchleft += "and ifnull(fxc.branchcode,'') in (";
                                // Each branch of the if chain appends the quoted code followed by
                                // a comma, except the cross-dealer branch, which appends the same
                                // code twice. The list is closed with '') after the last entry or
                                // at the first blank one, so it ends with an empty-string member.
                                // X and Y give in ('X','Y',''), and under the cross-dealer flag X
                                // alone gives in ('X','X','').
                                for (lnSubbranchindex = 0; lnSubbranchindex <= loVelmera.gaSubbranchcode.Length - 1; lnSubbranchindex++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer flag is checked after the
                                        // current-dealer flag, so when both are set the code is
                                        // written only once, through the current-dealer branch.
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",'" +
                                                        loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    else
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[lnSubbranchindex] + "'" + ",";
                                    }
                                    // A non-blank next entry just moves on, because the comma was
                                    // already appended with the code. A blank one closes the list
                                    // and ends the loop, the same stopping rule as the HO-code
                                    // loop above.
                                    if (lnSubbranchindex + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnSubbranchindex + 1].Trim() != string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            lcBranchleft += "'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchleft += "'')";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Logins without sub-HO rights see only rows whose HO branch code
                            // equals their own gcBranchcode, and they get no branch-code list even
                            // if a per-user filter flag is set.
                            lcSublimitsselectque = "and ifnull(hobranchcode,'') ='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }

                string lcProductstring = string.Empty;
                // Commas in tcProductfilter become ~ before the list reaches BindInList. A
                // comma-separated product list therefore arrives in the same tilde-separated form
                // as the exchange and branch lists, which the fourth block also splits on ~.
                if (tnEntireproduct == 0)
                {
                    lcProductstring = "and fxc.productcode in(" + financialsummary.finadetails.BindInList(tcProductfilter.Replace(",", "~"), "productfilter", loParameters) + ")" + "";
                }
                // Table name spliced into the first block only; the second block replaces it with
                // a text piece before its own use.
                string tablename = "fxcursett_common";
                string tcSortcol1 = string.Empty;
                string tcSortcol = string.Empty;
                string tcTransaction = string.Empty;
                // Maps tcTransactiontype onto one of four text pieces. The first three matches
                // store a column piece in tcSortcol1 and wrap it with one prefix and a closing
                // piece; the fourth stores its piece in tcSortcol and uses a different prefix. A
                // null or unmatched value leaves tcTransaction empty, so no transaction filter is
                // added.
                if (tcTransactiontype != null)
                {
                    if (tcTransactiontype == GetText(686878))
                    {
                        tcSortcol1 = GetText(686934);
                        tcTransaction = GetText(686939) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686891))
                    {
                        tcSortcol1 = GetText(418208);
                        tcTransaction = GetText(686939) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686898))
                    {
                        tcSortcol1 = GetText(686984);
                        tcTransaction = GetText(686939) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686917))
                    {
                        tcSortcol = GetText(686989);
                        tcTransaction = GetText(686992) + tcSortcol + GetText(684);
                    }
                }
                // Fixed piece reused right after the opening of every block, so a change to it
                // affects all four blocks at once.
                lcBranchstring = GetText(687039);
                string tcSub1 = string.Empty;
                // Opening of the first block. Values above 1000 add one piece directly after
                // lcBranchstring, and the angle chain then adds that angle's column pieces.
                QryStr += GetText(486363);
                QryStr = QryStr + GetText(300559) + lcBranchstring;
                if (tnAngleselection > 1000)
                {
                    QryStr += GetText(687080);
                }
                // Exactly one branch of this chain applies to 1 to 5, 44 and their 1000-offset
                // forms, apart from 1001, which matches none of them. Angle 1 alone gets a
                // five-piece set that itself starts with the over-1000 piece.
                if (llDetailangle)
                {
                    QryStr += GetText(486799);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(486637, 486957);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(486716, 486957);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(486878, 486957);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(687080, 687159, 687230, 486878, 486957);
                }
                // Always appended, whatever the angle, and it separates the angle columns from the
                // report run that follows.
                QryStr += GetText(486550);
                // The report run appends a long fixed sequence of pieces for every report angle.
                // Many ids recur within the run, so editing one of those pieces changes the text
                // at several places at once.
                if (llReportangle)
                {
                    QryStr += GetText(306959, 687301, 476551, 687390, 687536, 687688, 687783, 687933, 688079, 688231, 688326, 476927,
                                      230482, 476551, 687390, 688476, 687688, 688622, 687933, 688766, 688231, 688912, 476927,
                                      689056, 306959, 687301, 476551, 689157, 687783, 689323, 688326, 226011, 226060, 476927,
                                      230482, 476551, 689157, 688622, 689323, 688912, 226011, 226060, 476927,
                                      689489, 306959, 687301, 476551, 689701, 687783, 689865, 688326, 226011, 226060, 476927,
                                      230482, 476551, 690029, 690251, 690405, 690627, 689701, 688622, 689865, 688912, 226011, 226060, 476927,
                                      690781);
                }
                // The filter-used piece follows this fixed piece only when llisfilterused was set
                // by the branch checks above. The same piece is added this way in all four blocks.
                QryStr = QryStr + GetText(423652) + (llisfilterused ? GetText(690989) : "");
                // Filter fragments are joined in a fixed order with no separator added, since each
                // fragment starts with its own and. tcMainstring and tcSubstring are
                // caller-supplied text, put in exactly as given.
                QryStr = QryStr + GetText(373277) + tcDatestring + lcExchangestring + tcMainstring + tcSubstring;
                QryStr = QryStr + tcBooktypestring + tcSettlementstring + tcFirmstring + lcSublimitsselectque + tcTransaction;
                // With tnEntirebranch at 0, each ~ in tcBranchfilter is replaced by a separator
                // piece and the list is closed with ). The same branch condition is appended again
                // after the product text below.
                if (tnEntirebranch == 0)
                {
                    QryStr = QryStr + GetText(491359) + tcBranchfilter.Replace("~", GetText(304581)) + ")";
                }
                QryStr += GetText(491564);
                // The current-dealer and dealer ifnull expressions are each wrapped between fixed
                // pieces, and then the table name and the product list follow.
                QryStr = QryStr + GetText(491720) + lcCurrdealerreplaced + GetText(684);
                QryStr += GetText(491827);
                QryStr = QryStr + GetText(443223) + lcDealerreplaced + GetText(305075);
                QryStr = QryStr + GetText(443473) + tablename + GetText(6724) + lcProductstring;
                // With a per-user filter flag set, an extra piece and lcBranchleft follow the
                // product list; lcBranchleft already ends with its own closing bracket.
                if (llisfilterused)
                {
                    QryStr += GetText(443536);
                    QryStr = QryStr + GetText(443631) + lcBranchleft;
                }
                if (tnEntirebranch == 0)
                {
                    QryStr = QryStr + GetText(491359) + tcBranchfilter.Replace("~", GetText(304581)) + ")";
                }
                // Closing pieces for the first block mirror the column choice made above. Each
                // angle appends its grouping pieces, the 1000-offset form adds one more piece in
                // the middle, and angle 1 takes a single fixed run. Values outside these branches
                // get no closing pieces here.
                if (llDetailangle)
                {
                    QryStr += GetText(331300, 336336);
                    if (tnAngleselection == 1004 || tnAngleselection == 1044)
                    {
                        QryStr += GetText(374128);
                    }
                    QryStr += GetText(691020, 305625);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(331300, 336434, 691069);
                    if (tnAngleselection == 1005)
                    {
                        QryStr += GetText(374128);
                    }
                    QryStr += GetText(691020, 305625);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(331300, 691112, 691069);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(374128);
                    }
                    QryStr += GetText(691020, 305625);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(331300, 336661, 691069);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(374128);
                    }
                    QryStr += GetText(691020, 305625);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(331300, 336528, 336575, 336618, 691069, 336661, 691020, 305625);
                }

                // The second block rebuilds every filter from the same inputs. BindInList is
                // called again with the same name arguments, so the exchange, book type, firm and
                // product lists are handed to the shared parameter list a second time rather than
                // reusing the first block's text.
                if (tcExchangecode != null && tcExchangecode.Trim() != string.Empty)
                {
                    lcExchangestring = tnEntireexchange == 0 ? " and fxc.exchangecode in(" + financialsummary.finadetails.BindInList(tcExchangecode, "exchangecode", loParameters) + ")" : "";
                }
                if (tcBooktypecode != null && tcBooktypecode.Trim() != string.Empty)
                {
                    tcBooktypestring = tnEntireexchange == 0 && tnEntirebooktype == 0 ? "and fxc.Booktype in(" + financialsummary.finadetails.BindInList(tcBooktypecode, "booktypecode", loParameters) + ")" : "";
                }
                tcSettlementstring = "";
                // Here the settlement filter is also skipped for angles 11, 9 and 5009, and for 6
                // or 206 in either sign through Math.Abs. For the angles handled elsewhere in this
                // method, the result matches the first block, except that this text has no
                // trailing space.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0 && tnAngleselection != 11 && Math.Abs(tnAngleselection) != 6 && tnAngleselection != 9 && tnAngleselection != 5009 && Math.Abs(tnAngleselection) != 206)
                {
                    if (tnStartsettlement == 0 && tnEndSettlement == 0)
                    {
                        tcSettlementstring = "";
                    }
                    else if (tnStartsettlement == tnEndSettlement)
                    {
                        tcSettlementstring = " and fxc.bill_num = " + tnStartsettlement + "";
                    }
                    else
                    {
                        tcSettlementstring = "and fxc.bill_num between " + tnStartsettlement + " and " + tnEndSettlement + "";
                    }
                }
                tcDatestring = "";
                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        if (tdStartdate == tdEnddate)
                        {
                            tcDatestring = " and fxc.trandate = To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                        else
                        {
                            tcDatestring = "and fxc.trandate between To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd') and To_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                    }
                }
                // The firm test now names fxc.firmnumber, and tablename switches to a text piece
                // used as this block's source.
                tcFirmstring = tnIgnorefirmnumber == 0 ? " and fxc.firmnumber= " + loVelmera.gcFirmnumber + "" : "and fxc.firmnumber in(" + financialsummary.finadetails.BindInList(tcFirmFilter, "firmfilter", loParameters) + ")";
                tablename = GetText(306098);
                lcSublimitsselectque = "";
                // Clears the first block's branch fragments so that they can be rebuilt below
                // under the same rules.
                lcBranchleft = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "10020")
                    {
                        // Same HO-code, subquery and branch-code rules as the first block, with i
                        // as the index; llisfilterused is set again from the same flags, so its
                        // value does not change.
                        if (loVelmera.gnSubho == 1)
                        {
                            i = 1;
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (";
                                for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                                {
                                    lcSublimitsselectque = lcSublimitsselectque + "'" + loVelmera.gaSubbranchho[i] + "'";
                                    if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                        {
                                            lcSublimitsselectque += ",";
                                        }
                                        else
                                        {
                                            lcSublimitsselectque += ",'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSublimitsselectque += ")";
                                    }
                                }
                            }
                            else
                            {
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (select fyh.sub_branch_code from gtbl_user_branch_mapping uj  join gmst_hlogin " +
                                                     "where firmnumber= " + loVelmera.gcFirmnumber +
                                                     " and gmst_login.userid='" + loVelmera.gcUserid +
                                                     "') ";
                                lcSublimitsselectque += "';";
                            }

                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                llisfilterused = true;
                                i = 0;
                                lcBranchleft += "and ifnull(fxc.branchcode,'') in (";
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",'" +
                                                        loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            lcBranchleft += "'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchleft += "'')";
                                    }
                                }
                            }
                        }
                        else
                        {
                            lcSublimitsselectque = "and ifnull(hobranchcode,'') ='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                if (tnEntireproduct == 0)
                {
                    lcProductstring = "and fxc.productcode in(" + financialsummary.finadetails.BindInList(tcProductfilter.Replace(",", "~"), "productfilter", loParameters) + ")" + "";
                }
                // Same transaction mapping as the first block, but with this block's own prefix
                // pieces. An unmatched value leaves tcTransaction as the first block left it,
                // which was also empty.
                if (tcTransactiontype != null)
                {
                    if (tcTransactiontype == GetText(686878))
                    {
                        tcSortcol1 = GetText(686934);
                        tcTransaction = GetText(691161) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686891))
                    {
                        tcSortcol1 = GetText(418208);
                        tcTransaction = GetText(691161) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686898))
                    {
                        tcSortcol1 = GetText(686984);
                        tcTransaction = GetText(691161) + tcSortcol1 + GetText(684);
                    }
                    else if (tcTransactiontype == GetText(686917))
                    {
                        tcSortcol = GetText(686989);
                        tcTransaction = GetText(691210) + tcSortcol + GetText(684);
                    }
                }
                // The second block's opening follows the same layout as the first, using its own
                // pieces for the opening, the over-1000 column and each angle.
                QryStr += GetText(306489);
                QryStr = QryStr + GetText(281571) + lcBranchstring;
                if (tnAngleselection > 1000)
                {
                    QryStr += GetText(691261);
                }
                if (llDetailangle)
                {
                    QryStr += GetText(492590);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(492428, 492748);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(492507, 492748);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(691340, 492748);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(691261, 691419, 691490, 691340, 492748);
                }
                QryStr += GetText(315102);
                // Report run for the second block. It is longer than the first block's run and
                // again consists only of fixed pieces, so it adds no parameters.
                if (llReportangle)
                {
                    QryStr += GetText(306959, 306986, 307079, 307124, 307328, 307443, 307613, 307827, 307995, 307328, 307443, 308199,
                                      307827, 308413, 308464, 308519, 230482, 307079, 307124, 307328, 308622, 307613, 308834,
                                      307995, 307328, 309044, 308199, 309256, 308413, 308464, 309466, 691561,
                                      306959, 306986, 307079, 307124, 691618, 307443, 307124, 691786, 307827, 307995, 691618,
                                      307443, 307995, 691786, 307827, 308413, 308464, 691899, 230482,
                                      451931, 692099, 692301, 692467, 692099, 692677, 692788, 692996, 692301, 693198, 692996,
                                      692677, 693408, 226011, 226060, 693616,
                                      693802, 693853, 693882, 693977, 694024, 694230, 694402, 694024, 694574, 694691, 694861,
                                      694230, 694402, 694861, 694574, 694691, 318515, 220797, 695067,
                                      449595, 693977, 694024, 694230, 695271, 694024, 694574, 695485, 694861, 694230, 695697,
                                      694861, 694574, 695911, 318515, 220797, 696123, 696315);
                }
                QryStr = QryStr + GetText(309614) + (llisfilterused ? GetText(690989) : "");
                // A fixed piece inside tcMainstring is swapped for another before the text is
                // added. Caller text is therefore adapted to this block's sources, and the swap
                // takes effect only where that exact piece text occurs.
                QryStr = QryStr + GetText(373277) + tcDatestring + lcExchangestring + tcMainstring.Replace(GetText(336323), GetText(309847)) + tcSubstring;
                // tcSub1 is still empty at this point; it is cleared again later and never given
                // another value in this method.
                QryStr = QryStr + tcBooktypestring + tcSettlementstring + tcFirmstring + lcSublimitsselectque + tcSub1 + tcTransaction;
                QryStr = QryStr + GetText(309864) + lcCurrdealerreplaced + GetText(684);
                QryStr = QryStr + GetText(309979) + lcDealerreplaced + GetText(684);
                QryStr = QryStr + GetText(310044) + tablename + GetText(6724);
                // The product list is followed by a closing piece here, whereas in the first block
                // the product text ends the segment.
                QryStr = QryStr + GetText(501406) + lcProductstring + GetText(696366);
                if (llisfilterused)
                {
                    QryStr += GetText(696417);
                    QryStr = QryStr + GetText(696516) + lcBranchleft;
                }
                // In this block the branch list appears only once, after the optional
                // lcBranchleft, and it uses its own separator piece.
                if (tnEntirebranch == 0)
                {
                    QryStr = QryStr + GetText(374784) + tcBranchfilter.Replace("~", GetText(310422)) + ")";
                }
                // Closing pieces for the second block, chosen by the same angle rules as the first
                // block's closing.
                if (llDetailangle)
                {
                    QryStr += GetText(310465, 310484);
                    if (tnAngleselection == 1004 || tnAngleselection == 1044)
                    {
                        QryStr += GetText(310533);
                    }
                    QryStr += GetText(310682, 305625);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(310465, 696607, 696656);
                    if (tnAngleselection == 1005)
                    {
                        QryStr += GetText(310533);
                    }
                    QryStr += GetText(310682, 305625);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(310465, 696701, 696656);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(310533);
                    }
                    QryStr += GetText(310682, 305625);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(310465, 310633, 696656);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(310533);
                    }
                    QryStr += GetText(310682, 305625);
                }
                else if (tnAngleselection == 1)
                {
                    // Angle 1 closes with a single fixed run that has no over-1000 piece.
                    QryStr += GetText(331300, 331584, 331686, 331733, 696752, 696799, 696850, 305625);
                }

                // Third block: the exchange and book-type lists are rebuilt through BindInList
                // once more, so their values are handed to the parameter list a third time.
                if (tcExchangecode != null && tcExchangecode.Trim() != string.Empty)
                {
                    lcExchangestring = tnEntireexchange == 0 ? " and fxc.exchangecode in(" + financialsummary.finadetails.BindInList(tcExchangecode, "exchangecode", loParameters) + ")" : "";
                }
                if (tcBooktypecode != null && tcBooktypecode.Trim() != string.Empty)
                {
                    tcBooktypestring = tnEntireexchange == 0 && tnEntirebooktype == 0 ? "and fxc.Booktype in(" + financialsummary.finadetails.BindInList(tcBooktypecode, "booktypecode", loParameters) + ")" : "";
                }
                tcSettlementstring = "";
                // Nested form of the second block's settlement test, but without the 5009 case, so
                // angle 5009 keeps its settlement filter in this block.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0 && tnAngleselection != 11)
                {
                    if (Math.Abs(tnAngleselection) != 6 && tnAngleselection != 9)
                    {
                        if (Math.Abs(tnAngleselection) != 206)
                        {
                            if (tnStartsettlement == 0 && tnEndSettlement == 0)
                            {
                                tcSettlementstring = "";
                            }
                            else if (tnStartsettlement == tnEndSettlement)
                            {
                                tcSettlementstring = " and fxc.bill_num = " + tnStartsettlement + "";
                            }
                            else
                            {
                                tcSettlementstring = "and fxc.bill_num between " + tnStartsettlement + " and " + tnEndSettlement + "";
                            }
                        }
                    }
                }
                tcDatestring = "";
                if (Convert.ToString(tdStartdate) != string.Empty)
                {
                    if (Convert.ToString(tdEnddate) != string.Empty)
                    {
                        if (tdStartdate == tdEnddate)
                        {
                            tcDatestring = " and fxc.trandate = To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                        else
                        {
                            tcDatestring = "and fxc.trandate between To_date('" + tdStartdate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd') and To_date('" + tdEnddate.ToString("yyyy-MM-dd") + "','yyyy-MM-dd')";
                        }
                    }
                }
                tcFirmstring = tnIgnorefirmnumber == 0 ? "and fxc.firmnumber= " + loVelmera.gcFirmnumber + "" : "and fxc.firmnumber in(" + financialsummary.finadetails.BindInList(tcFirmFilter, "firmfilter", loParameters) + ")";
                // The third block uses a single piece per transaction type instead of the prefix,
                // column and suffix form. tcSortcol1 and tcSortcol keep the values set earlier and
                // are not used here.
                if (tcTransactiontype != null)
                {
                    if (tcTransactiontype == GetText(686878))
                    {
                        tcTransaction = GetText(696903);
                    }
                    else if (tcTransactiontype == GetText(686891))
                    {
                        tcTransaction = GetText(696968);
                    }
                    else if (tcTransactiontype == GetText(686898))
                    {
                        tcTransaction = GetText(697033);
                    }
                    else if (tcTransactiontype == GetText(686917))
                    {
                        tcTransaction = GetText(697098);
                    }
                }
                // Branch fragments and tcSub1 are cleared and then rebuilt for the third block
                // under the same rules as before.
                tcSub1 = string.Empty;
                lcSublimitsselectque = string.Empty;
                lcBranchleft = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "10020")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            i = 1;
                            if ( loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (";
                                for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                                {
                                    lcSublimitsselectque = lcSublimitsselectque + "'" + loVelmera.gaSubbranchho[i] + "'";
                                    if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                        {
                                            lcSublimitsselectque += ",";
                                        }
                                        else
                                        {
                                            lcSublimitsselectque += ",'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSublimitsselectque += ")";
                                    }
                                }
                            }
                            else
                            {
                                lcSublimitsselectque = "and ifnull(hobranchcode,'') in (select fyh.sub_branch_code from gtbl_user_branch_mapping uj  join gmst_hlogin " +
                                                     "where firmnumber= " + loVelmera.gcFirmnumber +
                                                     " and gmst_login.userid='" + loVelmera.gcUserid +
                                                     "') ";
                                lcSublimitsselectque += "';";
                            }
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                llisfilterused = true;
                                i = 0;
                                lcBranchleft += "and ifnull(fxc.branchcode,'') in (";
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",'" +
                                                        loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    else
                                    {
                                        lcBranchleft = lcBranchleft + "'" + loVelmera.gaSubbranchcode[i] + "'" + ",";
                                    }
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            lcBranchleft += "'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchleft += "'')";
                                    }
                                }
                            }
                        }
                        else
                        {
                            lcSublimitsselectque = "and ifnull(hobranchcode,'') ='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                if (tnEntireproduct == 0)
                {
                    lcProductstring = "and fxc.productcode in(" + financialsummary.finadetails.BindInList(tcProductfilter.Replace(",", "~"), "productfilter", loParameters) + ")" + "";
                }
                // Opening of the third block. lcBranchstring is followed by an extra piece, then
                // the usual over-1000 and angle pieces, and then a fixed run that does not depend
                // on llReportangle.
                QryStr += GetText(502114);
                QryStr = QryStr + GetText(697185) + lcBranchstring + GetText(6724);
                if (tnAngleselection > 1000)
                {
                    QryStr += GetText(697208);
                }
                if (llDetailangle)
                {
                    QryStr += GetText(502764);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(502404, 502586);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(502493, 502586);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(502675, 502586);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(697295, 697384, 697465, 502675, 502586);
                }
                QryStr += GetText(502307, 697546, 697667, 697704, 697922, 698029, 282951, 282994,
                                  698134, 697667, 697704, 698201, 698029, 282951, 282994,
                                  698308, 697667, 698375, 698603, 698029, 282951, 282994,
                                  698730, 697667, 698375, 698797, 698029, 282951, 282994, 698924);
                // Filters go in a different order here: date, exchange, book type, settlement,
                // firm, the adapted tcMainstring, tcSubstring, HO limits, product and transaction,
                // then the branch list, and finally lcBranchleft.
                QryStr = QryStr + GetText(698989) + (llisfilterused ? GetText(690989) : "");
                QryStr = QryStr + GetText(505978) + tcDatestring + lcExchangestring + tcBooktypestring + tcSettlementstring;
                QryStr = QryStr + tcFirmstring + tcMainstring.Replace(GetText(336323), GetText(384302)) + tcSubstring + lcSublimitsselectque;
                QryStr = QryStr + lcProductstring + tcSub1 + tcTransaction;
                if (tnEntirebranch == 0)
                {
                    QryStr = QryStr + GetText(506262) + tcBranchfilter.Replace("~", GetText(379662)) + ")";
                }
                if (llisfilterused)
                {
                    QryStr += GetText(699056);
                    QryStr = QryStr + GetText(699169) + lcBranchleft;
                }
                // Closing pieces for the third block. For angle 2 and 1002 the shared piece comes
                // before the over-1000 piece, while for 3 and 5 it comes after.
                if (llDetailangle)
                {
                    QryStr += GetText(389561, 381218);
                    if (tnAngleselection == 1004 || tnAngleselection == 1044)
                    {
                        QryStr += GetText(381279);
                    }
                    QryStr += GetText(699274);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(389561, 699337);
                    if (tnAngleselection == 1005)
                    {
                        QryStr += GetText(381279);
                    }
                    QryStr += GetText(699398, 699274);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(389561, 699463);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(381279);
                    }
                    QryStr += GetText(699398, 699274);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(389561, 699526, 699398);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(381279);
                    }
                    QryStr += GetText(699274);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(389561, 699587, 699648, 699705, 699398, 699526, 699274);
                }
                // A final piece closes the third block after whichever angle branch ran, including
                // none.
                QryStr += GetText(305625);
                tcSub1 = string.Empty;

                // The fourth block builds these filters from text pieces plus the raw values. Each
                // ~ in tcExchangecode, tcBooktypecode, tcFirmFilter and tcProductfilter is
                // replaced by a separator piece, and the values go straight into the text, so
                // nothing here adds to loParameters.
                if (tcExchangecode != null && tcExchangecode.Trim() != string.Empty)
                {
                    lcExchangestring = tnEntireexchange == 0 ? GetText(222707) + tcExchangecode.Replace("~", GetText(222782)) + ")" : "";
                }
                if (tcBooktypecode != null && tcBooktypecode.Trim() != string.Empty)
                {
                    tcBooktypestring = tnEntireexchange == 0 && tnEntirebooktype == 0 ? GetText(223099) + tcBooktypecode.Replace("~", GetText(223182)) + ")" : "";
                }
                tcSettlementstring = "";
                // The settlement test in the fourth block has no angle exclusions; its text is
                // assembled from pieces around the two numbers.
                if (tnEntireexchange == 0 && tnEntirebooktype == 0)
                {
                    if (tnStartsettlement == 0 && tnEndSettlement == 0)
                    {
                        tcSettlementstring = "";
                    }
                    else if (tnStartsettlement == tnEndSettlement)
                    {
                        tcSettlementstring = GetText(223379) + tnStartsettlement + GetText(6724);
                    }
                    else
                    {
                        tcSettlementstring = GetText(223686) + tnStartsettlement + GetText(223755) + tnEndSettlement + GetText(6724);
                    }
                }
                // With tnIgnorefirmnumber at 0, the firm number is wrapped in pieces; otherwise
                // the tilde-separated firm list is written in and closed with ).
                tcFirmstring = tnIgnorefirmnumber == 0 ? GetText(224392) + loVelmera.gcFirmnumber + GetText(684) : GetText(224236) + tcFirmFilter.Replace("~", GetText(224315)) + ")";
                lcSublimitsselectque = string.Empty;
                lcBranchleft = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "10020")
                    {
                        if (loVelmera.gnSubho == 1)
                        {
                            i = 1;
                            // The HO-code list here is built from pieces around each code. Unlike
                            // in the earlier blocks, both ways of ending the list close with ''),
                            // so the list always ends with an empty-string member once the loop
                            // runs.
                            if (loVelmera.gaSubbranchho.Length <= 75 || loVelmera.gnIndividuallogin == 1)
                            {
                                lcSublimitsselectque = GetText(1391);
                                for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                                {
                                    lcSublimitsselectque = lcSublimitsselectque + GetText(222187) + loVelmera.gaSubbranchho[i] + GetText(684);
                                    if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                        {
                                            lcSublimitsselectque += ",";
                                        }
                                        else
                                        {
                                            lcSublimitsselectque += "'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcSublimitsselectque += "'')";
                                    }
                                }
                            }
                            else
                            {
                                // The subquery form is built from pieces, with the firm number and
                                // user id placed between them.
                                lcSublimitsselectque = GetText(506855);
                                lcSublimitsselectque = lcSublimitsselectque + GetText(1650) + loVelmera.gcFirmnumber + GetText(1723) + loVelmera.gcUserid + GetText(684);
                                lcSublimitsselectque += GetText(1784);
                            }
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                llisfilterused = true;
                                i = 0;
                                // Each flag has its own text piece in front of the code, and the
                                // cross-dealer branch writes the code twice around another piece.
                                // Entries are separated by explicit commas, and the list is closed
                                // by the same blank-entry and last-entry rules as before.
                                lcBranchleft += GetText(1391);
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2041) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2074) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2113) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2154) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2113) + loVelmera.gaSubbranchcode[i] + GetText(2246) +
                                                        loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2203) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2303) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    else
                                    {
                                        lcBranchleft = lcBranchleft + GetText(2354) + loVelmera.gaSubbranchcode[i] + GetText(684);
                                    }
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcBranchleft += ",";
                                        }
                                        else
                                        {
                                            lcBranchleft += "'')";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchleft += "'')";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without sub-HO rights, the single gcBranchcode is again wrapped in
                            // pieces.
                            lcSublimitsselectque = GetText(222368) + loVelmera.gcBranchcode + GetText(684);
                        }
                    }
                }
                // Product codes are split on ~ and closed with a piece, not run through BindInList
                // as in the earlier blocks.
                if (tnEntireproduct == 0)
                {
                    lcProductstring = GetText(228878) + tcProductfilter.Replace("~", GetText(228957)) + GetText(160840);
                }
                // Opening of the fourth block, with the same layout as the third but its own
                // pieces for the over-1000 column and each angle.
                QryStr += GetText(507057);
                QryStr = QryStr + GetText(697185) + lcBranchstring + GetText(6724);
                if (tnAngleselection > 1000)
                {
                    QryStr += GetText(699762);
                }
                if (llDetailangle)
                {
                    QryStr += GetText(507488);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(507310, 507708);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(507417, 507708);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(699863, 507708);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(699970, 700075, 700184, 699863, 507708);
                }
                // This block has no llReportangle run; two fixed pieces follow the angle columns
                // directly.
                QryStr += GetText(507195, 508457);
                QryStr = QryStr + GetText(700281) + (llisfilterused ? GetText(690989) : "");
                // Start and end dates are always written here, each as a yyyy-MM-dd string between
                // fixed pieces. This does not depend on tcDatestring or on whether the two dates
                // are equal.
                QryStr = QryStr + GetText(700380) + tdStartdate.ToString("yyyy-MM-dd") + GetText(229275);
                QryStr = QryStr + GetText(700493) + tdEnddate.ToString("yyyy-MM-dd") + GetText(229137);
                QryStr = QryStr + lcExchangestring + tcBooktypestring + tcSettlementstring + tcFirmstring;
                // Angles 5 and 1005 swap a different piece inside tcMainstring from all other
                // angles. Both paths then add tcSubstring, the HO limits, the product list and
                // lcBranchleft, in that order, before the branch list.
                if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr = QryStr + tcMainstring.Replace(GetText(700606), GetText(700635)) + tcSubstring + lcSublimitsselectque + lcProductstring + lcBranchleft;
                }
                else
                {
                    QryStr = QryStr + tcMainstring.Replace(GetText(700696), GetText(700725)) + tcSubstring + lcSublimitsselectque + lcProductstring + lcBranchleft;
                }
                if (tnEntirebranch == 0)
                {
                    QryStr = QryStr + GetText(224713) + tcBranchfilter.Replace("~", GetText(224784)) + ")";
                }
                // With a per-user filter flag set, two pieces are added after the filters; the
                // lcBranchleft list itself was already placed above.
                if (llisfilterused)
                {
                    QryStr += GetText(700788, 700920);
                }
                // Closing pieces for the fourth block follow the same angle pattern, with one
                // extra piece for each 1000-offset form.
                if (llDetailangle)
                {
                    QryStr += GetText(389561, 298720);
                    if (tnAngleselection == 1004 || tnAngleselection == 1044)
                    {
                        QryStr += GetText(701047);
                    }
                    QryStr += GetText(509683, 160840);
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    QryStr += GetText(389561, 701114, 394422);
                    if (tnAngleselection == 1005)
                    {
                        QryStr += GetText(701047);
                    }
                    QryStr += GetText(509683, 160840);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(389561, 701191, 394422);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(701047);
                    }
                    QryStr += GetText(509683, 160840);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(389561, 298799, 394422);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(701047);
                    }
                    QryStr += GetText(509683, 160840);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(389561, 229600, 701230, 701315, 509221, 701388, 509450, 160840);
                }

                // After the four blocks come angle-specific pieces. Angles 3 and 2 and their
                // offsets get one piece each, and angle 1 gets five. Every other value gets a
                // shared piece, plus a long fixed run for 4 and 1004, two pieces for 44 and 1044,
                // and one piece for 5 and 1005.
                if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(513915);
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(701467);
                }
                else if (tnAngleselection == 1)
                {
                    QryStr += GetText(701703, 701939, 702155, 702238, 702474);
                }
                else
                {
                    QryStr += GetText(702690);
                    if (tnAngleselection == 4 || tnAngleselection == 1004)
                    {
                        QryStr += GetText(517809, 517922, 518035, 518144, 518253, 702934, 518556, 518649, 518742, 518841,
                                          518944, 519041, 519142, 519253, 519372, 519499, 519596, 519705, 519802, 519936,
                                          520070, 521855, 522001, 522147, 522293, 522439, 522603, 522767, 522907, 523047,
                                          523199, 523351, 523491, 523631, 523771);
                    }
                    else if (tnAngleselection == 44 || tnAngleselection == 1044)
                    {
                        QryStr += GetText(702934, 518556);
                    }
                    else if (tnAngleselection == 5 || tnAngleselection == 1005)
                    {
                        QryStr += GetText(703045);
                    }
                }
                // Every value above 1000 adds one more piece here, whatever its angle group.
                if (tnAngleselection > 1000)
                {
                    QryStr += GetText(703146);
                }
                // Closing report run, added only for report angles; it matches the report runs
                // added in the first two blocks.
                if (llReportangle)
                {
                    QryStr += GetText(703364, 703522, 703617, 703712, 703803, 703894, 703997, 704287, 704541, 704973,
                                      705080, 705189, 705298, 705407);
                }
                // Each angle group adds three similar runs. Within each run the 1000-offset form
                // adds one piece at a set point, so 3 and 1003 differ only by those three pieces,
                // and 2 and 1002 likewise.
                if (tnAngleselection == 3 || tnAngleselection == 1003)
                {
                    QryStr += GetText(553288, 553335, 705514, 553542, 705637);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(705748);
                    }
                    QryStr += GetText(553786, 705859, 554069, 706049);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(706221);
                    }
                    QryStr += GetText(554447, 706397, 554776, 706631);
                    if (tnAngleselection == 1003)
                    {
                        QryStr += GetText(706841);
                    }
                }
                else if (tnAngleselection == 2 || tnAngleselection == 1002)
                {
                    QryStr += GetText(553288, 553335, 707059, 553542, 705637);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(705748);
                    }
                    QryStr += GetText(553786, 707178, 554069, 706049);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(706221);
                    }
                    QryStr += GetText(554447, 707362, 554776, 706631);
                    if (tnAngleselection == 1002)
                    {
                        QryStr += GetText(706841);
                    }
                }
                else if (tnAngleselection == 1)
                {
                    // Angle 1 takes one fixed sequence covering all three runs, with no offset
                    // handling.
                    QryStr += GetText(553288, 553335, 707588, 707707, 707818, 553542, 705637, 559905,
                                      553786, 707929, 708113, 708285, 554069, 706049, 560196,
                                      554447, 708457, 708683, 708893, 554776, 706631, 709103);
                }
                else
                {
                    // Default branch for 4, 5, 44 and every other remaining value. A value above
                    // 1000 adds its three pieces, and 5 and 1005 add three more of their own.
                    QryStr += GetText(553288, 553335, 561272, 553542);
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(705748);
                    }
                    if (tnAngleselection == 5 || tnAngleselection == 1005)
                    {
                        QryStr += GetText(705637);
                    }
                    QryStr += GetText(553786, 561502, 554069);
                    if (tnAngleselection == 5 || tnAngleselection == 1005)
                    {
                        QryStr += GetText(706049);
                    }
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(706221);
                    }
                    QryStr += GetText(554447, 561862, 554776);
                    if (tnAngleselection == 5 || tnAngleselection == 1005)
                    {
                        QryStr += GetText(706631);
                    }
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(706841);
                    }
                }

                // Detail angles finish with a long fixed run. When glEnablesecurity is true,
                // pieces carrying the logged-in firm number and user id are added before
                // tcFinalfilter, and one more piece is added after the zone, region and branch
                // filters.
                if (llDetailangle)
                {
                    QryStr += GetText(564303, 564386, 564666, 555246, 566129, 566240, 555895, 556014, 556146, 556263,
                                      556378, 556528, 564924, 565007, 565118, 567371, 567466, 567583, 568920, 568141,
                                      568252, 565753, 565864, 565991, 566665, 566776, 566903, 569003, 569122, 569254,
                                      571903, 572018, 572168, 572338, 572453, 572601, 572769, 572892, 573044, 573224,
                                      573339, 573491, 573663, 573795, 573951, 574143, 574262, 574420, 574594, 574713,
                                      574865);
                    if (loVelmera.glEnablesecurity)
                    {
                        QryStr += GetText(133962);
                        QryStr = QryStr + GetText(134073) + loVelmera.gcFirmnumber + GetText(684);
                        QryStr = QryStr + GetText(134160) + loVelmera.gcUserid + GetText(684);
                        QryStr += GetText(709329);
                    }
                    // tcFinalfilter is caller text, appended as given. Zone, region and branch
                    // lists follow when their whole-set flags are 0; each is split on ~ and closed
                    // with ).
                    QryStr = QryStr + GetText(557549) + tcFinalfilter;
                    if (tnEntireZone == 0)
                    {
                        QryStr = QryStr + GetText(557578) + tcZonefilter.Replace("~", GetText(224530)) + ")";
                    }
                    if (tnEntireregion == 0)
                    {
                        QryStr = QryStr + GetText(557643) + tcRegionfilter.Replace("~", GetText(224652)) + ")";
                    }
                    if (tnEntirebranch == 0)
                    {
                        QryStr = QryStr + GetText(565431) + tcBranchfilter.Replace("~", GetText(565478)) + ")";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        QryStr += GetText(709601);
                    }
                    // Grouping pieces come next, with the over-1000 piece added both before and
                    // after the ordering text.
                    QryStr += GetText(331300, 564042);
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(709763);
                    }
                    QryStr += GetText(165826);
                    // tcSortorder is trimmed and compared with five text pieces. A match appends
                    // that ordering piece, plus one more piece when tnAscdesc is 0; any other
                    // value falls back to a default ordering piece with no tnAscdesc handling. A
                    // null tcSortorder throws here, and the method returns null through the catch.
                    string lcSortorder = tcSortorder.Trim();
                    if (lcSortorder == GetText(709959))
                    {
                        QryStr = QryStr + GetText(710005) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(709982))
                    {
                        QryStr = QryStr + GetText(710036) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558023))
                    {
                        QryStr = QryStr + GetText(558274) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558054))
                    {
                        QryStr = QryStr + GetText(558299) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558067))
                    {
                        QryStr = QryStr + GetText(710067) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else
                    {
                        QryStr += GetText(710098);
                    }
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(709763);
                    }
                }
                else if (tnAngleselection == 5 || tnAngleselection == 1005)
                {
                    // Angles 5 and 1005 use the same sort handling, but with different match
                    // pieces for the first two choices and a different default. They have no
                    // security or tcFinalfilter text, and their branch list uses its own separator
                    // piece.
                    QryStr += GetText(710157, 563500, 563782, 555246, 555329, 560820, 555895, 556014, 556146, 556263,
                                      556378, 556528);
                    if (tnEntireZone == 0)
                    {
                        QryStr = QryStr + GetText(557578) + tcZonefilter.Replace("~", GetText(224530)) + ")";
                    }
                    if (tnEntireregion == 0)
                    {
                        QryStr = QryStr + GetText(557643) + tcRegionfilter.Replace("~", GetText(224652)) + ")";
                    }
                    if (tnEntirebranch == 0)
                    {
                        QryStr = QryStr + GetText(710244) + tcBranchfilter.Replace("~", GetText(710299)) + ")";
                    }
                    QryStr += GetText(331300, 564042);
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(709763);
                    }
                    QryStr += GetText(165826);
                    string lcSortorder = tcSortorder.Trim();
                    if (lcSortorder == GetText(710348))
                    {
                        QryStr = QryStr + GetText(710005) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(710369))
                    {
                        QryStr = QryStr + GetText(710036) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558023))
                    {
                        QryStr = QryStr + GetText(558274) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558054))
                    {
                        QryStr = QryStr + GetText(558299) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else if (lcSortorder == GetText(558067))
                    {
                        QryStr = QryStr + GetText(710067) + (tnAscdesc == 0 ? GetText(558232) : "");
                    }
                    else
                    {
                        QryStr += GetText(710390);
                    }
                    if (tnAngleselection > 1000)
                    {
                        QryStr += GetText(709763);
                    }
                }
                else if (tnAngleselection == 1)
                {
                    // Angle 1 gets the zone, region and branch filters, then fixed grouping and
                    // ordering pieces, with no sort-order choice and no over-1000 pieces.
                    QryStr += GetText(710461, 710548, 710830, 711082, 555246, 555329, 560820, 555895, 556014, 556146,
                                      556263, 556378, 556528);
                    if (tnEntireZone == 0)
                    {
                        QryStr = QryStr + GetText(557578) + tcZonefilter.Replace("~", GetText(224530)) + ")";
                    }
                    if (tnEntireregion == 0)
                    {
                        QryStr = QryStr + GetText(557643) + tcRegionfilter.Replace("~", GetText(224652)) + ")";
                    }
                    if (tnEntirebranch == 0)
                    {
                        QryStr = QryStr + GetText(710244) + tcBranchfilter.Replace("~", GetText(710299)) + ")";
                    }
                    QryStr += GetText(331300, 711328, 711532, 331635, 711720, 711924, 165826, 711328, 331635, 712110, 712298);
                }
                else if (tnAngleselection == 3 || tnAngleselection == 2 || tnAngleselection == 1003 || tnAngleselection == 1002)
                {
                    // Angles 2 and 3 and their offsets share the filter tail. Angle 3 then uses
                    // one fixed piece for both grouping and ordering; angle 2 uses a sort choice
                    // with only four candidates and its own default piece.
                    QryStr += GetText(555246, 555329, 560820, 555895, 556014, 556146, 556263, 556378, 556528);
                    if (tnEntireZone == 0)
                    {
                        QryStr = QryStr + GetText(557578) + tcZonefilter.Replace("~", GetText(224530)) + ")";
                    }
                    if (tnEntireregion == 0)
                    {
                        QryStr = QryStr + GetText(557643) + tcRegionfilter.Replace("~", GetText(224652)) + ")";
                    }
                    if (tnEntirebranch == 0)
                    {
                        QryStr = QryStr + GetText(710244) + tcBranchfilter.Replace("~", GetText(710299)) + ")";
                    }
                    if (tnAngleselection == 3 || tnAngleselection == 1003)
                    {
                        QryStr += GetText(331300, 559584);
                        if (tnAngleselection > 1000)
                        {
                            QryStr += GetText(709763);
                        }
                        QryStr += GetText(165826, 559584);
                        if (tnAngleselection > 1000)
                        {
                            QryStr += GetText(709763);
                        }
                    }
                    else
                    {
                        QryStr += GetText(331300, 712298);
                        if (tnAngleselection > 1000)
                        {
                            QryStr += GetText(709763);
                        }
                        QryStr += GetText(165826);
                        string lcSortorder = tcSortorder.Trim();
                        if (lcSortorder == GetText(712500))
                        {
                            QryStr = QryStr + GetText(712517) + (tnAscdesc == 0 ? GetText(558232) : "");
                        }
                        else if (lcSortorder == GetText(558023))
                        {
                            QryStr = QryStr + GetText(558274) + (tnAscdesc == 0 ? GetText(558232) : "");
                        }
                        else if (lcSortorder == GetText(558054))
                        {
                            QryStr = QryStr + GetText(558299) + (tnAscdesc == 0 ? GetText(558232) : "");
                        }
                        else if (lcSortorder == GetText(558067))
                        {
                            QryStr = QryStr + GetText(710067) + (tnAscdesc == 0 ? GetText(558232) : "");
                        }
                        else
                        {
                            QryStr += GetText(712540);
                        }
                        if (tnAngleselection > 1000)
                        {
                            QryStr += GetText(709763);
                        }
                    }
                }

                // Boundadapter receives the finished text, the parameters collected by the first
                // three blocks and the open connection. The adapter is kept on
                // loVelmera.moDataadapter, so it remains reachable after this call returns.
                loVelmera.moDataadapter = Boundadapter(QryStr, loParameters, loVelmera.gcConn);
                // Fill runs the statement and adds its rows to rsReturn. Because the connection is
                // already open, it stays open afterwards for the caller's next query.
                loVelmera.moDataadapter.Fill(rsReturn);
                // On success gcErrormessage holds this label with the row count, so a caller
                // reading it after a non-null result sees the count rather than an error.
                loVelmera.gcErrormessage = "Total QueryExecution Time(sec) :" + rsReturn.Rows.Count.ToString();

                return rsReturn;
            }
            catch (Exception err)
            {
                // ExLinenum stays 0 when the stack trace has no '.cs:line' marker, for example
                // when no symbol file is deployed. Otherwise it takes the digits after the first
                // marker, which belongs to the topmost frame that carries line information.
                int ExLinenum = 0;
                if (Regex.IsMatch(err.StackTrace, @"\.cs:line"))
                {
                    if (Regex.Match(err.StackTrace, @"\.cs:line").Index > 0)
                    {
                        int.TryParse(Regex.Match(err.StackTrace, @"\.cs:line\s*(\d+)").Groups[1].Value, out ExLinenum);
                    }
                }

                // Combines the exception message with this method's name and the parsed number.
                // This replaces any earlier text in gcErrormessage.
                loVelmera.gcErrormessage = "Error: " + err.Message + Environment.NewLine + "Function: " + MethodBase.GetCurrentMethod().Name + " Line Num : " + ExLinenum;
                // Closes the connection on every failure, so the caller must reopen gcConn before
                // running the next query.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace and message with the firm number, the user id joined
                // directly to the login IP address, and the query text built so far, which is
                // partial when the failure happened during building.
                loVelmera.WriteToErrorLog("BrokerageQuery: getBrokeragedetail", err.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, QryStr);
                return null;
            }
        }
    }
}
