/*
 * Builds one Oracle SQL statement as a string from the filter arguments and the session object
 * loVelmera, runs it through an OracleDataAdapter on loVelmera.gcConn, and returns the filled
 * DataTable. The statement is an outer SELECT that groups a UNION ALL of four inner blocks. All
 * four read brirorex, exchange and ldexchange under different aliases and share the date,
 * settlement, firm, branch, product, zone and region fragments computed first. The connection must
 * be open on entry, and the method closes it before returning on success, on the bitness check and
 * in the catch block. Status and errors go into loVelmera.gcErrormessage, and every failure path
 * returns null.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// The tnEntire* flags work the same way: 0 applies the matching comma-separated filter
        /// string, and any other value drops that restriction. tnAngleselection 1 or 3 prices block
        /// 2 on the buy side and other values on the sell side, while 3 or 4 also adds a cltdpid
        /// column at every level. loVelmera supplies the connection, firm, user and branch context
        /// and receives the adapter and the status text.
        /// </summary>
        public System.Data.DataTable getClientscripbrok(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype, string tcBooktypecode, int tnStartsettlement, int tnEndsettlement, System.DateTime tdStartdate, System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, string tcTransactiontype, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string tcFirmFilter, Velmera.ldclasslibrary loVelmera, String tcProductfilter)
        {
            // Assigned before the try because the catch block passes lcQuery to the error log, and
            // C# requires it to be definitely assigned there; the log then shows the text as far
            // as it had been built.
            String lcQuery = String.Empty;
            DataTable ldtTemp;
            String clause;
            String clause1;
            String clause2;
            String clause3;
            String clause4;
            String clause5;
            String clause6;
            String clause7;
            String lcAnd;
            String lcAnd1, lcAnd2, l4And;
            String lcbtWhere;
            String lcsmWhere;
            String lcdkWhere;
            String lcbvWhere;
            String lcFirmWhr;
            String lcFirmWhr1;
            String lcFirmWhr2;
            String lcFirmWhr3;
            String lcbrid;
            String lcgrid;
            String lcProduct, lcProduct1, lcProduct2, lcProductbrok;
            String lcsubho;
            String lcbrBy;
            String lcbr1By;
            String lcbr2By;
            String lcbr3By;
            String lcqyh;
            int i;
            String lcJointables, lcJoinwhere, lczone, lcregion, lcbranch;
            String lcWherelink, lcJoincommon, lcInnercols1, lcInnercols2;
            String lcAngleqty, lcAnglevalue, lcAnglecalc;

            try
            {

                // Precondition: the caller opens gcConn. This path appends to gcErrormessage,
                // while the other paths overwrite it, and there is nothing to close here.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage += "ORACLE CONNECTION NOT OPENED";
                    return null;
                }

                // True only for a 32-bit process on a 64-bit operating system; in that case the
                // method stores the message, closes the connection and returns null without
                // building any SQL.
                bool lcValid = Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
                if (lcValid)
                {
                    loVelmera.gcErrormessage = "MODULE CAN RUN ONLY FROM 32BIT EXE.Kindly refer help";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Filled by the adapter at the end; it is returned only on the success path.
                ldtTemp = new DataTable();

                // Exchange fragments, one per table alias: clause for block 1, clause1 for block
                // 2, clause2 for block 3 and clause7 for block 4. Each is empty unless
                // tnEntireexchange is 0, and single quotes are stripped from the list, so
                // "'1','2'" is inserted as 1,2.
                clause = (tnEntireexchange == 0) ? @" AND LDEXCHANGE.EXCD IN (:thENLst)" + tcExchangecode.Replace("'", "") + ")" : "";
                clause1 = (tnEntireexchange == 0) ? @" AND LDEXCHANGE.EXCD IN (:thENLst" + tcExchangecode.Replace("'", "") + ")" : "";
                clause2 = (tnEntireexchange == 0) ? @" AND LDEXCHANGEX.EXCD IN (:thENLstx" + tcExchangecode.Replace("'", "") + ")" : "";
                clause7 = (tnEntireexchange == 0) ? @" AND P.EXCD IN (" + tcExchangecode.Replace("'", "") + ")" : "";

                // Book-type fragments built the same way from tcBooktypecode: clause3 for block 1,
                // clause4 for block 2 and clause5 for block 3. They are empty when
                // tnEntirebooktype is nonzero.
                clause3 = (tnEntirebooktype == 0) ? @" AND BOOKTYPE.PURP_SALE IN (:thBTLst)" + tcBooktypecode.Replace("'", "") + ")" : "";
                clause4 = (tnEntirebooktype == 0) ? @" AND booktype.purp_sale IN (:thBTLst" + tcBooktypecode.Replace("'", "") + ")" : "";
                clause5 = (tnEntirebooktype == 0) ? @" AND booktypex.purp_sale IN (:thBTLstx" + tcBooktypecode.Replace("'", "") + ")" : "";
                clause6 = (tnEntireexchange == 0) ? @" AND exchangex.excd IN (:thBTLstx" + tcBooktypecode.Replace("'", "") + ")" : "";

                lcAnd = string.Empty;
                lcAnd1 = string.Empty;
                lcAnd2 = string.Empty;
                l4And = string.Empty;

                // Builds one date fragment per block, each keyed on a different column:
                // ldcurmast.an_back_to for block 1, brirorex.an_back_to for block 2,
                // ldcurmast2.an_back_to for block 3 and exchange.bhav_date for block 4. A
                // single-day range gives an equality test, and a longer range gives a pair of
                // bounds. Each bound is embedded as a TO_DATE literal with two-digit day, month
                // and year, matching the 'DD-MM-YY' mask.
                if (tdStartdate == tdEnddate)
                {
                    // The to_char 'yyyymmdd' strings sort in date order, so the string comparison
                    // picks the later of the bound start value and the row's date column, and that
                    // later date is then compared with the start date.
                    lcAnd = @"iff(to_char(to_date(:theStartVal,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast.an_back_to,'yyyymmdd'),to_date(:theStartVal,'DD-MON-YY'),ldcurmast.an_back_to)= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    lcAnd1 = @"iff(to_char(to_date(:theStartVal1,'DD-MON-YY'),'yyyymmdd')>to_char(brirorex.an_back_to,'yyyymmdd'),to_date(:theStartVal1,'DD-MON-YY'),brirorex.an_back_to)= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    lcAnd2 = @"iff(to_char(to_date(:theStartVal2,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast2.an_back_to,'yyyymmdd'),to_date(:theStartVal2,'DD-MON-YY'),ldcurmast2.an_back_to)= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    l4And = @"iff(to_char(to_date(:theStartVal3,'DD-MON-YY'),'yyyymmdd')>to_char(exchange.bhav_date,'yyyymmdd'),to_date(:theStartVal3,'DD-MON-YY'),exchange.bhav_date)= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                }
                else
                {
                    // For a range, the later-date expression must fall between the start and end
                    // literals, inclusive at both ends, because the test uses >= and <=.
                    lcAnd = @"iff(to_char(to_date(:theStartVal,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast.an_back_to,'yyyymmdd'),to_date(:theStartVal,'DD-MON-YY'),ldcurmast.an_back_to) >= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    lcAnd = lcAnd + @" AND iff(to_char(to_date(:theStartVal,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast.an_back_to,'yyyymmdd'),to_date(:theStartVal,'DD-MON-YY'),ldcurmast.an_back_to) <= TO_DATE('" + tdEnddate.ToString("dd-MM-yy") + "','DD-MM-YY')";

                    lcAnd1 = @"iff(to_char(to_date(:theStartVal1,'DD-MON-YY'),'yyyymmdd')>to_char(brirorex.an_back_to,'yyyymmdd'),to_date(:theStartVal1,'DD-MON-YY'),brirorex.an_back_to) >= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    lcAnd1 = lcAnd1 + @" AND iff(to_char(to_date(:theEndVal1,'DD-MON-YY'),'yyyymmdd')>to_char(brirorex.an_back_to,'yyyymmdd'),to_date(:theEndVal1,'DD-MON-YY'),brirorex.an_back_to) <= TO_DATE('" + tdEnddate.ToString("dd-MM-yy") + "','DD-MM-YY')";

                    lcAnd2 = @"iff(to_char(to_date(:theStartVal2,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast2.an_back_to,'yyyymmdd'),to_date(:theStartVal2,'DD-MON-YY'),ldcurmast2.an_back_to) >= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    lcAnd2 = lcAnd2 + @" AND iff(to_char(to_date(:theStartVal2,'DD-MON-YY'),'yyyymmdd')>to_char(ldcurmast2.an_back_to,'yyyymmdd'),to_date(:theStartVal2,'DD-MON-YY'),ldcurmast2.an_back_to) <= TO_DATE('" + tdEnddate.ToString("dd-MM-yy") + "','DD-MM-YY')";

                    l4And = @"iff(to_char(to_date(:theStartVal3,'DD-MON-YY'),'yyyymmdd')>to_char(exchange.bhav_date,'yyyymmdd'),to_date(:theStartVal3,'DD-MON-YY'),exchange.bhav_date) >= " + @"TO_DATE('" + tdStartdate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                    l4And = l4And + @" AND iff(to_char(to_date(:theStartVal3,'DD-MON-YY'),'yyyymmdd')>to_char(exchange.bhav_date,'yyyymmdd'),to_date(:theStartVal3,'DD-MON-YY'),exchange.bhav_date) <= TO_DATE('" + tdEnddate.ToString("dd-MM-yy") + "','DD-MM-YY')";
                }

                lcbtWhere = String.Empty;
                lcsmWhere = String.Empty;
                lcdkWhere = String.Empty;
                lcbvWhere = String.Empty;

                // None of these settlement fragments closes its own bracket: the firm fragment
                // that follows starts with ")" and closes it. For example, 7 and 7 gives " AND
                // booktype.settm IN (7", and 5 and 9 gives " AND (booktype.settm BETWEEN 5 AND 9".
                // Each block must therefore append the firm fragment directly after its settlement
                // fragment.
                if (tnStartsettlement == tnEndsettlement)
                {
                    lcbtWhere = @" AND booktype.settm IN (" + tnStartsettlement;
                    lcsmWhere = @" AND s.settm IN (" + tnStartsettlement;
                    lcdkWhere = @" AND subtable1.settm IN (" + tnStartsettlement;
                    lcbvWhere = @" AND subtable2.settm IN (" + tnStartsettlement;
                }
                else
                {
                    lcbtWhere = @" AND (booktype.settm BETWEEN " + tnStartsettlement + " AND " + tnEndsettlement;
                    lcsmWhere = @" AND (s.settm BETWEEN " + tnStartsettlement + " AND " + tnEndsettlement;
                    lcdkWhere = @" AND (subtable1.settm BETWEEN " + tnStartsettlement + " AND " + tnEndsettlement;
                    lcbvWhere = @" AND (subtable2.settm BETWEEN " + tnStartsettlement + " AND " + tnEndsettlement;
                }


                // tnIgnorefirmnumber 0 limits rows to the session firm gcFirmnumber as a quoted
                // literal; any other value uses tcFirmFilter with its quotes stripped. Each
                // variant opens with the ")" that closes the settlement bracket.
                if (tnIgnorefirmnumber == 0)
                {
                    lcFirmWhr = @") AND LDEXCHANGE.FIRM_ID ='" + loVelmera.gcFirmnumber + "'";
                    lcFirmWhr1 = @") AND subtable.FIRM_ID ='" + loVelmera.gcFirmnumber + "'";
                    lcFirmWhr2 = @") AND LDEXCHANGEX.FIRM_ID ='" + loVelmera.gcFirmnumber + "'";
                    lcFirmWhr3 = @") AND P.FIRM_ID ='" + loVelmera.gcFirmnumber + "'";
                }
                else
                {
                    lcFirmWhr = @") AND LDEXCHANGE.FIRM_ID IN (" + tcFirmFilter.Replace("'", "") + ")";
                    lcFirmWhr1 = @") AND subtable.FIRM_ID IN (" + tcFirmFilter.Replace("'", "") + ")";
                    lcFirmWhr2 = @") AND LDEXCHANGEX.FIRM_ID IN (" + tcFirmFilter.Replace("'", "") + ")";
                    lcFirmWhr3 = @") AND P.FIRM_ID IN (" + tcFirmFilter.Replace("'", "") + ")";
                }

                // lcbrid is appended in block 1 on the LDEXCHANGE alias, and lcgrid in block 2 on
                // the exchange alias.
                lcbrid = @" AND LDEXCHANGE.BROK_ID = 'XXBR'";

                lcgrid = @" AND exchange.BROK_ID = 'XXBR'";

                lcProduct = String.Empty;
                lcProduct1 = String.Empty;
                lcProduct2 = String.Empty;
                lcProductbrok = String.Empty;

                // Product fragments are added only for a non-empty tcProductfilter, one per block
                // alias: LDEXCHANGE, exchange, LDEXCHANGEX and P.
                if (!String.IsNullOrEmpty(tcProductfilter))
                {
                    lcProduct = lcProduct + @" AND LDEXCHANGE.PRODUCT " + " IN (" + tcProductfilter.Replace("'", "") + ") ";

                    lcProduct1 = lcProduct1 + @" AND exchange.PRODUCT " + " IN (" + tcProductfilter.Replace("'", "") + ") ";

                    lcProduct2 = lcProduct2 + @" AND LDEXCHANGEX.PRODUCT " + " IN (" + tcProductfilter.Replace("'", "") + ") ";
                    lcProductbrok = lcProductbrok + @" AND P.PRODUCT " + " IN (" + tcProductfilter.Replace("'", "") + ") ";
                }

                // Branch and sub-code fragments stay empty unless the branch checks below fill
                // them, and then no branch restriction is added.
                lcbrBy = "";
                lcbr1By = "";
                lcbr2By = "";
                lcbr3By = "";
                lcqyh = "";

                // Branch fragments are built only when gcBranchid starts with "0" and is not
                // "0000". An empty gcBranchid makes Substring throw, and that exception is handled
                // in the catch block.
                if (loVelmera.gcBranchid.Substring(0, 1) == "0")
                {
                    if (loVelmera.gcBranchid != "0000")
                    {
                        // gnSubho 1 builds an OR group over the gaSubbranchho array; any other
                        // value compares BRANCH_CD with the single code gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            // Each group opens with " AND (1=1", and the loop appends one "or
                            // BRANCH_CD=..." term per entry for each of the four aliases.
                            lcbrBy = @" AND (1=1";
                            lcbr1By = @" AND (1=1";
                            lcbr2By = @" AND (1=1";
                            lcbr3By = @" AND (1=1";

                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcbrBy = lcbrBy + @" or LDEXCHANGE.BRANCH_CD='" + loVelmera.gaSubbranchho[i] + "'";
                                lcbr1By = lcbr1By + @" or exchange.BRANCH_CD='" + loVelmera.gaSubbranchho[i] + "'";
                                lcbr2By = lcbr2By + @" or LDEXCHANGEX.BRANCH_CD='" + loVelmera.gaSubbranchho[i] + "'";
                                lcbr3By = lcbr3By + @" or P.BRANCH_CD='" + loVelmera.gaSubbranchho[i] + "'";
                                // The group is closed at the last array entry, or before a blank
                                // following entry, which also ends the loop. For entries
                                // "A","B","" the loop appends A, then B, sees the blank and
                                // closes: "(1=1 or ...='A' or ...='B')". Only the following entry
                                // is tested, so the current entry is appended even when it is
                                // blank.
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        // The next entry is non-blank, so the bracket stays open
                                        // for the next iteration.
                                        lcbrBy += @"";
                                        lcbr1By += @"";
                                        lcbr2By += @"";
                                        lcbr3By += @"";
                                    }
                                    else
                                    {
                                        lcbrBy += @")";
                                        lcbr1By += @")";
                                        lcbr2By += @")";
                                        lcbr3By += @")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcbrBy += @")";
                                    lcbr1By += @")";
                                    lcbr2By += @")";
                                    lcbr3By += @")";
                                }
                            }

                            // The sub-code filter is built from gaSubbranchcode when any of the
                            // eight session filter flags is 1. It always uses the ldexchange alias
                            // and is appended to all four blocks.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 ||
                                loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 ||
                                loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lcqyh += @" AND (1=1";
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    // Only the first flag set, in this order, picks the column:
                                    // family, subfamily, dealer, current dealer, cross dealer,
                                    // team leader, then introducer. Dealer, team leader and
                                    // introducer all compare dlr_id.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.family_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.subbrok='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.dlr_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.curdlr_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer filter matches a code in either dlr_id
                                        // or curdlr_id, so each entry adds two OR terms.
                                        lcqyh = lcqyh + @" or ldexchange.dlr_id='" + loVelmera.gaSubbranchcode[i] + "' or ldexchange.curdlr_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.dlr_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcqyh = lcqyh + @" or ldexchange.dlr_id='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else
                                    {
                                        // This branch is reached only when gnRelationshipfilter is
                                        // the sole flag set among the eight checked above, and it
                                        // filters on cltdpid.
                                        lcqyh = lcqyh + @" or ldexchange.cltdpid='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }

                                    // Closing follows the same rule as the branch group: ")" at
                                    // the last entry, or before a blank following entry, which
                                    // also stops the loop.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcqyh += @"";
                                        }
                                        else
                                        {
                                            lcqyh += @")";
                                            break;

                                        }
                                    }
                                    else
                                    {
                                        lcqyh += @")";
                                    }

                                }
                            }
                        }
                        else
                        {
                            // A plain equality on gcBranchcode for each alias. There is no bracket
                            // to close here.
                            lcbrBy = @" AND LDEXCHANGE.BRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                            lcbr1By = @" AND exchange.BRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                            lcbr2By = @" AND LDEXCHANGEX.BRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                            lcbr3By = @" AND P.BRANCH_CD = '" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }

                // Joins brirorex to ldcurmast and exchange on the trade key columns and ends with
                // "AND ", so a date fragment must come right after it. Blocks 1, 3 and 4 use it,
                // and block 2 writes its own join condition.
                lcWherelink = @" WHERE brirorex.book_id = ldcurmast.code AND brirorex.pan_gir = ldcurmast.pan_gir AND ldcurmast.firm_id = brirorex.firm_id
                    AND brirorex.firm_id = exchange.firm_id AND brirorex.exchserco = exchange.exch_code AND brirorex.seg_corr = exchange.segment
                    AND brirorex.sett_no = exchange.sett_no AND brirorex.settm = exchange.settm AND brirorex.trade_no = exchange.trade_no
                    AND brirorex.order_no = exchange.order_no AND brirorex.line_no = exchange.line_no AND ";

                // The (+) marks are Oracle outer joins. They keep clients without a zone or
                // region, and nvl maps a null zone or region to code '0199' before the lookup.
                lcJoincommon = @" and nvl(CLIENTS1.ZONE,'0199') = ZONES.CODE(+) and nvl(CLIENTS1.REGION,'0199') = REGIONS.CODE(+)";

                // The column list shared by every block. It ends with a comma, so each block
                // appends its submodule column before lcInnercols2. The aliases user_id, date_in
                // and fa_delflag are the names that the outer GROUP BY refers to.
                lcInnercols1 = @" ldexchange.i_date, ldexchange.bktagsh, ldexchange.sh_qty, ldexchange.bk_qty, ldexchange.sh_value, ldexchange.bk_value,
                    ldexchange.posted_by as user_id, ldexchange.post_dt as date_in, ldexchange.clo_rate, ldexchange.pdelflag as fa_delflag, ldexchange.line_no,";

                lcInnercols2 = @" ldexchange.confirm, ldexchange.bktagsh as tagcheck";

                // first block: open positions not yet carried to the ledger
                lcJointables = String.Empty;
                // Each block resets and rebuilds its join and filter fragments, because every
                // block reaches CLIENTS1 and the branch table through different aliases.
                lcJoinwhere = String.Empty;
                lczone = String.Empty;
                lcregion = String.Empty;
                lcbranch = String.Empty;
                lcJointables += @",CLIENTS1,REGIONS,ZONES";
                lcJointables += @",ASSOCIATES";
                // CLIENTS1 is outer-joined on firm and client code from ldexchange, and ASSOCIATES
                // is outer-joined through ldcurmast.
                lcJoinwhere += @" and ldexchange.firm_id = CLIENTS1.firm_id(+) and ldexchange.cltcode = CLIENTS1.party_code(+)";
                lcJoinwhere += lcJoincommon;
                lcJoinwhere += @" and Ldcurmast.ASSOCIATES = ASSOCIATES.CODE(+) ";
                // The zone, region and branch filters apply only when their tnEntire flag is 0.
                // Block 1 filters the branch on subtable.reg_branch.
                if (tnEntireZone == 0)
                {
                    lczone = @" AND CLIENTS1.ZONE IN (" + tcZonefilter.Replace("'", "") + ")";
                }
                if (tnEntireregion == 0)
                {
                    lcregion = @" AND CLIENTS1.REGION IN (" + tcRegionfilter.Replace("'", "") + ")";
                }
                if (tnEntirebranch == 0)
                {
                    lcbranch = lcbranch + @" AND subtable.reg_branch IN (" + tcBranchfilter.Replace("'", "") + ")";
                }
                lcsubho = "";

                // Outermost SELECT. Its FROM bracket, opened below, wraps all four blocks and is
                // closed after block 4. The positional literals NULL, '', '0000', '02' and the
                // zeros fill fixed column slots, and SUM(qty) and SUM(amount) total the union per
                // group.
                lcQuery += @"SELECT exch_cd, segment, booktype, NULL, '', party_code, i_date, '0000' as authid, '02' AS module_id, bktagsh, 0,
                    SUM(qty), 0, SUM(amount), 0, 0, user_id, date_in, clo_rate, fa_delflag, NULL as mrktypec, line_no, confirm, TRANVOUH1,
                    tagcheck, regbranch1, zone, REGION, ZONENAME, REGIONNAME, ASSOCIATESNew, regbranch, BRANCH, detail_summary";
                // Angle selections 3 and 4 add cltdpid to every select list and GROUP BY in all
                // blocks. Any new level added here needs the same check to keep the lists aligned.
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", cltdpid";
                }
                // Opens the outer FROM and block 1's middle SELECT, which totals the innermost
                // rows before the UNION ALL. The innermost SELECT starts here too.
                lcQuery += @" FROM (SELECT exch_cd, segment, booktype, party_code, i_date, bktagsh, SUM(qty) AS qty, SUM(amount) AS amount,
                    user_id, date_in, clo_rate, fa_delflag, line_no, confirm, TRANVOUH1, tagcheck, regbranch1, zone, REGION, ZONENAME, REGIONNAME,
                    ASSOCIATESNew, regbranch, BRANCH, detail_summary
                    FROM (SELECT ldexchange.exch_cd, ldexchange.segment, ldexchange.booktype, ldexchange.party_code,
                    CLIENTS1.zone, CLIENTS1.region, ZONES.NAME ZONENAME, REGIONS.NAME REGIONNAME, ldcurmast.associates as ASSOCIATESNew,
                    subtable.reg_branch as regbranch,
                    decode(ASSOCIATES.NAME, null, 'XX - EXAMPLE BROKING CO', trim(ASSOCIATES.SBRK_CODE) || ' - ' || ltrim(ASSOCIATES.NAME)) AS BRANCH,";
                lcQuery += lcInnercols1 + @" ldexchange.submodule," + lcInnercols2;
                lcQuery += @", subtable.reg_branch as regbranch1";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", ldexchange.cltdpid";
                }
                lcQuery += @", brirorex.bal_qty, brirorex.timestamp";
                // qty is sign times (bk_qty - sh_qty + sign times bal_qty), where sign is +1 for
                // 'B' and -1 otherwise. For 'B' with bk_qty 100, sh_qty 40 and bal_qty 10, this
                // gives 70. For 'S' with bk_qty 0, sh_qty 50 and bal_qty 5, it gives -1 * (-55) =
                // 55. amount is the rounded bk_value for buys and the negated sh_value for sells.
                lcQuery += @", iif(ldexchange.bktagsh = 'B', 1, -1) * (ldexchange.bk_qty - ldexchange.sh_qty + iif(ldexchange.bktagsh = 'B', 1, -1) * nvl(brirorex.bal_qty, 0)) AS qty,
                    round(iif(ldexchange.bktagsh = 'B', ldexchange.bk_value, -ldexchange.sh_value)) AS amount,
                    iif(ldexchange.exch_cd = 'BSE', iif(ldexchange.submodule = 'BROK', 'BROK B C D', 'MVB'), '') as TRANVOUH1,
                    'F' as detail_summary";
                // lcJointables adds the client, region, zone and associate tables to the comma
                // join list.
                lcQuery = lcQuery + @" FROM brirorex, exchange, ldexchange, ldcurmast, subtable" + lcJointables;
                // The order matters: lcWherelink ends in "AND ", so the date fragment must follow
                // it, and then the exchange clause.
                lcQuery = lcQuery + lcWherelink + lcAnd + clause;
                lcQuery = lcQuery + clause3 + lcbtWhere + lcFirmWhr + lcbrBy;
                // save_mode '-' combined with the NOT EXISTS below selects brirorex rows that have
                // no matching FALAGMAIN row.
                lcQuery = lcQuery + lcsubho + @" AND brirorex.save_mode = '-'";
                lcQuery = lcQuery + @" " + lcJoinwhere;
                // Block 1 takes only exchange rows without a participant code; blocks 3 and 4
                // require one.
                lcQuery += @" AND brirorex.book_type ='N' AND EXCHANGE.PARTICIPANT_CODE IS NULL";
                lcQuery = lcQuery + @" " + lcbrid + " " + lcbrBy + lcqyh;
                // Excludes a row when FALAGMAIN holds an entry with the same firm, PAN, exchange,
                // segment, settlement, trade, order, line and save_mode.
                lcQuery += @" AND NOT EXISTS (SELECT 1 FROM FALAGMAIN WHERE FALAGMAIN.FIRM_ID = brirorex.firm_id AND FALAGMAIN.PAN_GIR = brirorex.pan_gir
                    AND FALAGMAIN.exchserco = brirorex.exchserco AND FALAGMAIN.seg_corr = brirorex.seg_corr AND FALAGMAIN.sett_no = brirorex.sett_no
                    AND FALAGMAIN.settm = brirorex.settm AND FALAGMAIN.trade_no = brirorex.trade_no AND FALAGMAIN.order_no = brirorex.order_no
                    AND FALAGMAIN.line_no = brirorex.line_no AND FALAGMAIN.save_mode = brirorex.save_mode)";
                // Closes block 1's innermost subquery after the zone, region, branch and product
                // filters.
                lcQuery = lcQuery + lczone + " " + lcregion + " " + lcbranch + lcProduct;
                lcQuery += @")";
                lcQuery += @" GROUP BY exch_cd, segment, booktype, party_code, i_date, bktagsh, user_id, date_in, clo_rate, fa_delflag, line_no, confirm,
                    TRANVOUH1, tagcheck, regbranch1, zone, REGION, ZONENAME, REGIONNAME, ASSOCIATESNew, regbranch, BRANCH, detail_summary";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", cltdpid";
                }
                // Drops groups whose quantities net to zero before the union.
                lcQuery += @" HAVING SUM(qty) <> 0";
                lcQuery += @" UNION ALL ";

                // second block: ledger-posted entries, priced by the selected side
                lcJointables = String.Empty;
                // Block 2 rebuilds the fragments for its own aliases. ldcurmast2 is added to the
                // table list so ASSOCIATES can be reached through it.
                lcJoinwhere = String.Empty;
                lczone = String.Empty;
                lcregion = String.Empty;
                lcbranch = String.Empty;
                lcJointables += @",CLIENTS1,REGIONS,ZONES";
                lcJointables += @",ASSOCIATES,ldcurmast ldcurmast2";
                // Here CLIENTS1 is joined through exchange.cltcode rather than ldexchange.
                lcJoinwhere += @" and exchange.firm_id = CLIENTS1.firm_id(+) and exchange.cltcode = CLIENTS1.party_code(+)";
                lcJoinwhere += lcJoincommon;
                lcJoinwhere += @" and ldcurmast2.ASSOCIATES = ASSOCIATES.CODE(+) ";
                if (tnEntireZone == 0)
                {
                    lczone = @" AND CLIENTS1.ZONE IN (" + tcZonefilter.Replace("'", "") + ")";
                }
                if (tnEntireregion == 0)
                {
                    lcregion = @" AND CLIENTS1.REGION IN (" + tcRegionfilter.Replace("'", "") + ")";
                }
                if (tnEntirebranch == 0)
                {
                    lcbranch = lcbranch + @" AND subtable1.reg_branch IN (" + tcBranchfilter.Replace("'", "") + ")";
                }

                // Block 2 has no inner subquery: it selects and aggregates directly from the
                // joined tables and groups by the underlying columns.
                lcQuery += @"SELECT ldexchange.exch_cd, ldexchange.segment, ldexchange.booktype, NULL, '', ldexchange.party_code, ldexchange.i_date,
                    '0000' as authid, '02' AS module_id, ldexchange.bktagsh, 0,";
                lcQuery += lcInnercols1 + @" ldexchange.submodule," + lcInnercols2;
                lcQuery += @", subtable1.reg_branch as regbranch1";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", ldexchange.cltdpid";
                }
                lcQuery += @", brirorex.bal_qty, brirorex.timestamp";

                // Angle 1 or 3 uses the buy quantity and value, and any other value uses the sell
                // side. lcAnglecalc ends with ")" so that it closes the SUM opened before it.
                lcAngleqty = (tnAngleselection == 1 || tnAngleselection == 3) ? @"ldexchange.bk_qty" : @"ldexchange.sh_qty";
                lcAnglevalue = (tnAngleselection == 1 || tnAngleselection == 3) ? @"ldexchange.bk_value" : @"ldexchange.sh_value";
                lcAnglecalc = @" * iif(ldexchange.bktagsh = 'B', " + lcAngleqty + ", -" + lcAngleqty + ") * nvl(" + lcAnglevalue + ", 0))";

                // Each SUM multiplies its leading term by a signed quantity times a value. With
                // angle 1, a 'B' row with bk_qty 10 and bk_value 250 adds 1*10*250 = 2500 to
                // amount and clo_rate*2500 to clo_amount. A sell row adds the negated product.
                lcQuery += @", SUM(1" + lcAnglecalc + @" AS amount";
                lcQuery += @", SUM(ldexchange.clo_rate" + lcAnglecalc + @" AS clo_amount";
                lcQuery += @", SUM(nvl(brirorex.bal_qty, 0)" + lcAnglecalc + @" AS bal_amount";
                lcQuery += @", SUM(ldexchange.bk_qty" + lcAnglecalc + @" AS buy_amount";
                lcQuery += @", SUM(ldexchange.sh_qty" + lcAnglecalc + @" AS sell_amount";
                lcQuery += @", CLIENTS1.zone, CLIENTS1.region, ZONES.NAME ZONENAME, REGIONS.NAME REGIONNAME, ldcurmast2.associates as ASSOCIATESNew,
                    subtable1.reg_branch AS regbranch,
                    decode(ASSOCIATES.NAME, null, 'XX - EXAMPLE BROKING CO', CONCAT(CONCAT(ASSOCIATES.SBRK_CODE,'-'),ASSOCIATES.NAME)) AS BRANCH,
                    'F' AS detail_summary";
                lcQuery = lcQuery + @" FROM brirorex, exchange, ldexchange, ldcurmast, subtable1" + lcJointables;
                // Block 2's own join, which ends in "AND " for lcAnd1. It does not include the
                // ldcurmast firm and settm equalities that lcWherelink has.
                lcQuery = lcQuery + @" WHERE brirorex.book_id = ldcurmast.code AND brirorex.pan_gir = ldcurmast.pan_gir AND brirorex.firm_id = exchange.firm_id
                    AND brirorex.exchserco = exchange.exch_code AND brirorex.seg_corr = exchange.segment AND brirorex.sett_no = exchange.sett_no
                    AND brirorex.trade_no = exchange.trade_no AND brirorex.order_no = exchange.order_no AND brirorex.line_no = exchange.line_no AND " + lcAnd1 + clause1;
                lcQuery = lcQuery + clause4 + lcsmWhere + lcFirmWhr1 + lcbr1By;
                // Block 2 takes brirorex rows whose save_mode is not '-' and that have an
                // authorised 'NORM' FALAGMAIN entry, which is the opposite selection from block 1.
                lcQuery += @" AND brirorex.save_mode <> '-'";
                lcQuery += @" AND brirorex.book_type ='N'";
                // lcgrid and the exchange product filter use the exchange alias, while lcqyh still
                // names ldexchange.
                lcQuery = lcQuery + @" " + lcgrid + " " + lcbr1By + lcqyh + lcJoinwhere;
                lcQuery += @" and exists (select * from falagmain where falagmain.book_id = brirorex.book_id and falagmain.pan_gir = brirorex.pan_gir
                    and falagmain.firm_id = brirorex.firm_id and falagmain.tran_cat = 'NORM' and falagmain.authorised = 'Y'
                    and falagmain.exchserco = brirorex.exchserco and falagmain.seg_corr = brirorex.seg_corr and falagmain.sett_no = brirorex.sett_no
                    and falagmain.settm = brirorex.settm and falagmain.trade_no = brirorex.trade_no and falagmain.order_no = brirorex.order_no)";
                lcQuery = lcQuery + lczone + " " + lcregion + " " + lcbranch + " " + lcProduct1;
                // Every non-aggregated column in the select list must appear here, including
                // brirorex.bal_qty and timestamp, so rows with different balances stay separate.
                lcQuery += @" GROUP BY ldexchange.exch_cd, ldexchange.segment, ldexchange.booktype, ldexchange.party_code, ldexchange.i_date, ldexchange.bktagsh,";
                lcQuery += @" ldexchange.posted_by, ldexchange.post_dt, ldexchange.clo_rate, ldexchange.pdelflag, ldexchange.line_no, ldexchange.submodule,
                    ldexchange.confirm, subtable1.reg_branch, brirorex.bal_qty, brirorex.timestamp, CLIENTS1.zone, CLIENTS1.region, ZONES.NAME,
                    REGIONS.NAME, ldcurmast2.associates, ASSOCIATES.NAME, ASSOCIATES.SBRK_CODE";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", ldexchange.cltdpid";
                }
                // Keeps only groups whose net of buy minus sell quantity is nonzero.
                lcQuery += @" HAVING SUM(ldexchange.bk_qty - ldexchange.sh_qty) <> 0";
                lcQuery += @" UNION ALL ";

                // third block: positions booked on the cross exchange table
                lcJointables = String.Empty;
                // Block 3 joins CLIENTS1 through the ldexchangex alias and ASSOCIATES through
                // ldcurmast2.
                lcJoinwhere = String.Empty;
                lczone = String.Empty;
                lcregion = String.Empty;
                lcbranch = String.Empty;
                lcJointables += @",CLIENTS1,REGIONS,ZONES";
                lcJointables += @",ASSOCIATES";
                lcJoinwhere += @" and ldexchangex.firm_id = CLIENTS1.firm_id(+) and ldexchangex.cltcode = CLIENTS1.party_code(+)";
                lcJoinwhere += lcJoincommon;
                lcJoinwhere += @" and ldcurmast2.ASSOCIATES = ASSOCIATES.CODE(+) ";
                if (tnEntireZone == 0)
                {
                    lczone = @" AND CLIENTS1.ZONE IN (" + tcZonefilter.Replace("'", "") + ")";
                }
                if (tnEntireregion == 0)
                {
                    lcregion = @" AND CLIENTS1.REGION IN (" + tcRegionfilter.Replace("'", "") + ")";
                }
                if (tnEntirebranch == 0)
                {
                    // Block 3 filters branches on subtablex.
                    lcbranch = lcbranch + @" AND subtablex.reg_branch IN (" + tcBranchfilter.Replace("'", "") + ")";
                }

                // Block 3's outer select lists only the key columns plus the totals, and it groups
                // by the same short key.
                lcQuery += @"SELECT exch_cd, segment, booktype, NULL, '', party_code, i_date, '0000' as authid, '02' AS module_id, bktagsh, 0, SUM(qty), 0, SUM(amount)
                    FROM (SELECT ldexchange.exch_cd, ldexchange.segment, ldexchange.booktype, ldexchange.party_code,";
                lcQuery += lcInnercols1 + @" ldexchange.submodule," + lcInnercols2;
                lcQuery += @", subtablex.reg_branch as regbranch1";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", ldexchange.cltdpid";
                }
                lcQuery += @", brirorex.bal_qty, brirorex.timestamp";
                // Unlike block 1, qty has no bal_qty term. For 'B' with bk_qty 100 and sh_qty 40,
                // it gives 60.
                lcQuery += @", iif(ldexchange.bktagsh = 'B', 1, -1) * (ldexchange.bk_qty - ldexchange.sh_qty) AS qty,
                    round(iif(ldexchange.bktagsh = 'B', ldexchange.bk_value, -ldexchange.sh_value)) AS amount, 'F' as detail_summary";
                // ldexchange appears twice, once as ldexchangex and once unaliased, and ldcurmast
                // also appears as ldcurmast2. The exchange and firm fragments refer to the
                // ldexchangex copy.
                lcQuery = lcQuery + @" FROM brirorex, exchange, ldexchange ldexchangex, ldexchange, ldcurmast, ldcurmast ldcurmast2, subtablex" + lcJointables;
                // Shares lcWherelink with block 1 and takes the ldcurmast2 date fragment.
                lcQuery = lcQuery + lcWherelink + lcAnd2 + clause2;
                lcQuery = lcQuery + clause5 + lcdkWhere + lcFirmWhr2 + lcbr2By + lcJoinwhere;
                // Same unposted selection as block 1: save_mode '-' with no matching FALAGMAIN
                // row.
                lcQuery += @" AND brirorex.save_mode = '-' AND brirorex.book_type ='N'
                    AND NOT EXISTS (SELECT 1 FROM FALAGMAIN WHERE FALAGMAIN.FIRM_ID = brirorex.firm_id AND FALAGMAIN.PAN_GIR = brirorex.pan_gir
                    AND FALAGMAIN.exchserco = brirorex.exchserco AND FALAGMAIN.seg_corr = brirorex.seg_corr AND FALAGMAIN.sett_no = brirorex.sett_no
                    AND FALAGMAIN.settm = brirorex.settm AND FALAGMAIN.trade_no = brirorex.trade_no AND FALAGMAIN.order_no = brirorex.order_no
                    AND FALAGMAIN.line_no = brirorex.line_no AND FALAGMAIN.save_mode = brirorex.save_mode)";
                // Only exchange rows with a participant code are included, which separates this
                // block from block 1.
                lcQuery = lcQuery + @" AND EXCHANGE.PARTICIPANT_CODE IS NOT NULL " + lcbr2By + lcqyh;
                lcQuery = lcQuery + lczone + " " + lcregion + " " + lcbranch + " " + lcProduct2;
                lcQuery += @")";
                lcQuery += @" GROUP BY exch_cd, segment, booktype, party_code, i_date, bktagsh";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", cltdpid";
                }
                lcQuery += @" HAVING SUM(qty) <> 0";
                lcQuery += @" UNION ALL ";

                // fourth block: positions from the product-wise table
                lcJointables = String.Empty;
                // Block 4 uses the alias P for ldexchange and reaches ASSOCIATES through
                // ldcurmast2.
                lcJoinwhere = String.Empty;
                lczone = String.Empty;
                lcregion = String.Empty;
                lcbranch = String.Empty;
                lcJointables += @",CLIENTS1,REGIONS,ZONES";
                lcJointables += @",ASSOCIATES,ldcurmast ldcurmast2";
                lcJoinwhere += @" and P.firm_id = CLIENTS1.firm_id(+) and P.cltcode = CLIENTS1.party_code(+)";
                lcJoinwhere += lcJoincommon;
                lcJoinwhere += @" and ldcurmast2.ASSOCIATES = ASSOCIATES.CODE(+) ";
                if (tnEntireZone == 0)
                {
                    lczone = @" AND CLIENTS1.ZONE IN (" + tcZonefilter.Replace("'", "") + ")";
                }
                if (tnEntireregion == 0)
                {
                    lcregion = @" AND CLIENTS1.REGION IN (" + tcRegionfilter.Replace("'", "") + ")";
                }
                if (tnEntirebranch == 0)
                {
                    // Block 4 filters branches on subtable2.
                    lcbranch = lcbranch + @" AND subtable2.reg_branch IN (" + tcBranchfilter.Replace("'", "") + ")";
                }

                lcQuery += @"SELECT exch_cd, segment, booktype, NULL, '', party_code, i_date, '0000' as authid, '02' AS module_id, bktagsh, 0, SUM(qty), 0, SUM(amount)
                    FROM (SELECT P.exch_cd, P.segment, P.booktype, P.party_code,";
                // This block has no submodule, so an empty string holds that column slot.
                lcQuery += lcInnercols1 + @" '' as submodule," + lcInnercols2;
                lcQuery += @", subtable2.reg_branch as regbranch1";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", ldexchange.cltdpid";
                }
                lcQuery += @", brirorex.bal_qty, brirorex.timestamp";
                lcQuery += @", iif(ldexchange.bktagsh = 'B', 1, -1) * (ldexchange.bk_qty - ldexchange.sh_qty) AS qty,
                    round(iif(ldexchange.bktagsh = 'B', ldexchange.bk_value, -ldexchange.sh_value)) AS amount, 'F' as detail_summary";
                // ldexchange is listed twice, as P and unaliased. The exchange, firm, branch and
                // product fragments use P, while qty and amount are computed from the unaliased
                // copy.
                lcQuery = lcQuery + @" FROM brirorex, exchange, ldexchange P, ldexchange, ldcurmast, subtable2" + lcJointables;
                // Date bounds come from exchange.bhav_date through l4And, and the exchange
                // restriction from clause7.
                lcQuery = lcQuery + lcWherelink + l4And + clause7;
                lcQuery = lcQuery + clause6 + lcbvWhere + lcFirmWhr3 + lcbr3By + lcJoinwhere;
                // save_mode must differ from '-' here, and there must be no matching FALAGMAIN
                // row.
                lcQuery += @" AND brirorex.save_mode <> '-' AND brirorex.book_type ='N'
                    AND NOT EXISTS (SELECT 1 FROM FALAGMAIN WHERE FALAGMAIN.FIRM_ID = brirorex.firm_id AND FALAGMAIN.PAN_GIR = brirorex.pan_gir
                    AND FALAGMAIN.exchserco = brirorex.exchserco AND FALAGMAIN.seg_corr = brirorex.seg_corr AND FALAGMAIN.sett_no = brirorex.sett_no
                    AND FALAGMAIN.settm = brirorex.settm AND FALAGMAIN.trade_no = brirorex.trade_no AND FALAGMAIN.order_no = brirorex.order_no
                    AND FALAGMAIN.line_no = brirorex.line_no AND FALAGMAIN.save_mode = brirorex.save_mode)";
                // Participant code required as in block 3. The sub-code filter lcqyh comes before
                // the branch fragment in this block.
                lcQuery = lcQuery + @" AND EXCHANGE.PARTICIPANT_CODE IS NOT NULL " + lcqyh + lcbr3By;
                lcQuery = lcQuery + lczone + " " + lcregion + " " + lcbranch + " " + lcProductbrok;
                lcQuery += @")";
                lcQuery += @" GROUP BY exch_cd, segment, booktype, party_code, i_date, bktagsh";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", cltdpid";
                }
                lcQuery += @" HAVING SUM(qty) <> 0";
                // Closes the outer FROM that was opened with block 1, so the following GROUP BY
                // totals across all four blocks.
                lcQuery += @")";
                lcQuery += @" GROUP BY exch_cd, segment, booktype, party_code, i_date, bktagsh, user_id, date_in, clo_rate, fa_delflag, line_no, confirm,
                    TRANVOUH1, tagcheck, regbranch1, zone, REGION, ZONENAME, REGIONNAME, ASSOCIATESNew, regbranch, BRANCH, detail_summary";
                if (tnAngleselection == 3 || tnAngleselection == 4)
                {
                    lcQuery += @", cltdpid";
                }
                // Final ordering by exchange, segment, party, date and line.
                lcQuery += @" ORDER BY exch_cd, segment, party_code, i_date, line_no";

                // The adapter is kept on loVelmera, replacing any earlier one, and Fill runs the
                // whole statement on the already open connection.
                loVelmera.moDataadapter = new Oracle.ManagedDataAccess.Client.OracleDataAdapter(lcQuery, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(ldtTemp);
                // On success the message holds the row count, for example "No of records Fetched :
                // 12".
                loVelmera.gcErrormessage = "No of records Fetched : " + ldtTemp.Rows.Count.ToString();


                // The connection is closed after every successful fetch, so the caller must reopen
                // it before the next query.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }

                return (ldtTemp);

            }
            catch (Exception ex)
            {
                int lnlineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "(:line [0-9])"))
                {
                    if (Regex.Match(ex.StackTrace, "(:line [0-9])").Index > 0)
                    {
                        lnlineno = Convert.ToInt32(Regex.Match(ex.StackTrace, @":line (\d+)").Groups[1].Value);
                    }
                }
                // Overwrites any earlier message with the exception text, the method name from
                // reflection, and the line number found above.
                loVelmera.gcErrormessage = "From (CATCH Block): From (System.Data.DataTable getClientscripbrok)" + ex.Message + Environment.NewLine +
                                              "From (Method Name) :" + MethodBase.GetCurrentMethod().Name + "Line No :" + lnlineno;
                // Closes the connection before logging, so it is released even if logging fails.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                { loVelmera.gcConn.Close(); }
                // Logs the stack trace, the message, the firm, the user id joined to the login IP,
                // and lcQuery as it stood when the exception was raised.
                loVelmera.WriteToErrorLog("Program Exception Raised", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcQuery);
                return (null);
            }
        }
    }
}
