/*
 * Gathers dormant-account rows for the firm in loVelmera.gcFirmnumber with one large Oracle query
 * over voucherchild and exmaster, then writes a notification text into each row's errmsg column.
 * The method runs in a fixed order. It checks that the connection is open and that the process
 * bitness suits the OS, then builds SQL fragments that limit rows to the user's branch hierarchy.
 * Next it reads the active category master, runs the main union query, loads the DORMANT message
 * template and turns its messagetype into a channel letter. Finally it builds one message per row.
 * All database work goes through loVelmera: gcConn is shared, moDataadapter is replaced before
 * each fill, and gcErrormessage carries the outcome on every exit.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

using Oracle.ManagedDataAccess.Client;

namespace genericfunctions
{
    public partial class genfunction
    {
        /// <summary>
        /// Returns every dormant-account row for the firm in gcFirmnumber, each with a ready
        /// notification text in errmsg, or null on any failure with the reason left in
        /// loVelmera.gcErrormessage. The caller must open gcConn first, and every path after the
        /// open-connection check closes it before returning.
        /// </summary>
        public DataTable getDormantaccountdetails(DateTime tdTransactiondate, int tnAngleselection, Velmera.ldclasslibrary loVelmera, int tnEntirebranch, string tcBranchfilter, int tnEntireregion, string tcRegionfilter, int tnEntirezone, string tcZonefilter, int tnTotaldays, int tnIncludepreviousyear)
        {
            // Declared outside the try block so the catch block can log whichever SQL text was
            // built last.
            string lcSql = string.Empty;
            string lcWhereclause;
            // Result table. The query returns errmsg as a null varchar2 column, so each row
            // already has a slot for the message loop to write into.
            DataTable lcCursor = new DataTable();

            lcWhereclause = string.Empty;
            string lcCategorycode;
            string lcSubcategorycode;

            // Only its row count is used, through lbNocategorymaster below.
            DataTable lcCategorymaster = new DataTable();

            try
            {

                // This is the only early return that leaves the connection alone, since there is
                // nothing open to close.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Database conneciton is not open";
                    return null;
                }
                // A 32-bit process on a 64-bit OS is refused with a message and the connection is
                // closed. On a 32-bit OS this check does not apply.
                if (Environment.Is64BitOperatingSystem == true)
                {

                    if (Environment.Is64BitProcess == false)
                    {
                        loVelmera.gcErrormessage = "Please connect via a connection that has 64 bit connection mode either in 'lipservice' via 'Jallaviklipapplication' or 'propertylip' via 'winclient' or 'express' application";
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }

                        return null;
                    }
                }


                #region filter user hierachies
                lcWhereclause = string.Empty;
                lcCategorycode = string.Empty;
                lcSubcategorycode = string.Empty;

                // The hierarchy filters apply only to branch ids that start with "H" and differ
                // from the one literal excluded below. In every other case the three fragments
                // stay empty and no branch limit is added. An empty gcBranchid makes Substring
                // throw, and the catch block turns that into a null result.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "O0001O")
                    {

                        // With gnSubho == 1 the fragments are IN lists built from gaSubbranchho.
                        // Otherwise they compare a single gcBranchcode value against divisionhoid
                        // and categorycode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i = 0;

                            // lcWhereclause is used by the later voucherchild parts that have no
                            // category date filter, lcCategorycode by the c-aliased category
                            // selects, and lcSubcategorycode by the v-aliased ones. Doubling each
                            // embedded quote keeps a value such as O'B inside its literal as
                            // 'O''B'.
                            lcWhereclause = " and c.branchid in(";
                            lcCategorycode = "and c.branchid in(";
                            lcSubcategorycode = "and v.branchid in(";

                            // The id list ends at the first blank entry after the current one, or
                            // at the last entry, which writes the closing parenthesis. Empty or
                            // null entries before that are written as '' literals.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchho[i] ?? string.Empty).Replace("'", "''") + "'";
                                lcCategorycode = lcCategorycode = lcCategorycode + "'" + (loVelmera.gaSubbranchho[i] ?? string.Empty).Replace("'", "''") + "'";
                                lcSubcategorycode = lcSubcategorycode = lcSubcategorycode + "'" + (loVelmera.gaSubbranchho[i] ?? string.Empty).Replace("'", "''") + "'";


                                // Example: for {"A","B",""}, i = 0 writes 'A' and adds "," because
                                // "B" is not blank. Then i = 1 writes 'B', sees the blank entry,
                                // adds ")" and stops, giving " and c.branchid in('A','B')". For
                                // {"A","B"}, the closing ")" comes from the last-entry branch
                                // instead.
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        lcWhereclause += ",";
                                        lcCategorycode += ",";
                                        lcSubcategorycode += ",";
                                    }
                                    else
                                    {
                                        lcWhereclause += ")";
                                        lcCategorycode += ")";
                                        lcSubcategorycode += ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcWhereclause += ")";
                                    lcCategorycode += ")";
                                    lcSubcategorycode += ")";
                                }
                            }

                            // When any of these user-level filters is 1, a second branchid IN list
                            // taken from gaSubbranchcode is appended to lcWhereclause only, so
                            // those parts must match both lists. Every arm of the if-chain inside
                            // appends the same text, so it makes no difference which flag is set.
                            if (
                                loVelmera.gnFamilyfilter == 1 ||
                                loVelmera.gnSubFamilyfilter == 1 ||
                                loVelmera.gnDealerfilter == 1 ||
                                loVelmera.gnTeamleaderfilter == 1 ||
                                loVelmera.gnIntroducerfilter == 1 ||
                                loVelmera.gnRelationshipfilter == 1 ||
                                loVelmera.gnCurDealerfilter == 1
                                )
                            {
                                i = 0;
                                lcWhereclause += " and c.branchid in(";

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        lcWhereclause = lcWhereclause + "'" + (loVelmera.gaSubbranchcode[i] ?? string.Empty).Replace("'", "''") + "'";
                                    }

                                    // Ends the list with the same rule as the first loop: stop at
                                    // the next blank entry, or close at the last one.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcWhereclause += ",";

                                        }
                                        else
                                        {
                                            lcWhereclause += ")";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcWhereclause += ")";
                                    }
                                }
                            }
                        }

                        else
                        {
                            // A single quoted value, quote-escaped the same way as the list
                            // entries.
                            lcWhereclause = " and c.divisionhoid in('" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "')";
                            lcCategorycode = " and c.categorycode in('" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "')";
                            lcSubcategorycode = " and v.categorycode in('" + (loVelmera.gcBranchcode ?? string.Empty).Replace("'", "''") + "')";
                        }
                    }
                }
                #endregion

                String userhierachystr = string.Empty;
                if (tnEntirebranch == 0)
                    userhierachystr = "and customerbranch in(select masterbranch.tranno from masterbranch where firmnumber ='" + tcBranchfilter.Replace("'", " ") + "')";

                userhierachystr = string.Empty;
                if (tnEntireregion == 0)
                    userhierachystr = "and customerregion in(select region.tranno from region where firmnumber ='" + tcRegionfilter.Replace("'", " ") + "')";

                userhierachystr = string.Empty;
                if (tnEntirezone == 0)
                    userhierachystr = "and customerzone in(select zone.tranno from zone where firmnumber ='" + tcZonefilter.Replace("'", " ") + "')";

                // Two fixed category-code lists written as SQL IN lists. The first limits the
                // c-side selects and the second the v-side ones. The later parts use both,
                // including with "not in".
                string lccategorycodeswhereclause = "('C0008C', 'C0009C', 'C0010C', 'C0011C', 'C0012C', 'C0013C', 'C0014C', 'C0015C', 'C0016C', 'C0170C', 'C0171C', 'C0172C', 'C0173C', 'C0174C', 'C0175C', 'C0176C', 'C0177C', 'C0178C', 'C0179C', 'C0180C', 'C0181C', 'C0213C', 'C0214C', 'C0215C', 'C0216C', 'C0261C', 'C0262C', 'C0269C', 'C0273C', 'C0274C', 'C0278C', 'C0279C', 'C0280C', 'C0281C', 'C0282C', 'C0283C', 'C0284C', 'C0285C', 'C0286C', 'C0287C', 'C0295C', 'C0296C', 'C0297C', 'C0298C', 'C0299C')";
                string lceasycategorycodeswhereclause = "('C0274C', 'C0270C', 'C0271C', 'C0273C', 'C0269C')";

                #region category master
                // Only whether any active category exists matters here. An empty result makes the
                // previous-year branch add "and 1 = 0" to its day-gap selects.
                lcSql = "select /*+ INDEX_STATS(m categorymaster) */ m.categorycode";
                lcSql += " from categorymaster m";
                lcSql += " where nvl(m.active,0) = 1";
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(lcCategorymaster);
                bool lbNocategorymaster = lcCategorymaster.Rows.Count == 0;
                #endregion

                #region dormant customers
                lcSql = string.Empty;

                // Without the previous year there are two parts joined by UNION ALL. The first
                // takes c rows reopened on or before tdTransactiondate whose last activity is more
                // than tnTotaldays away from that date. The second does the same for v rows in the
                // second category list, measured by transactiondate.
                if (tnIncludepreviousyear == 0)
                {
                    lcSql += "  ( select /*+ USE_HASH(c) INDEX_STATS(c voucherchild) PARALLEL(4)*/";
                    lcSql += "  c.divisionhoid,c.divisionho,c.customertranno,c.refcustomertranno as customertranno2,";
                    lcSql += "  c.customername,c.tdtrantime as tdtrantime,c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild c";
                    lcSql += "  where c.firmnumber = :firmnumber";
                    // The date is put into the SQL as text, for example 'Jun 30 2024'. Oracle
                    // converts it to a date using the session's date settings, and the month
                    // abbreviation comes from the current .NET culture.
                    lcSql = lcSql + "  and TRUNC(c.reopendate) <=  '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcCategorycode + " and c.categorycode in " + lccategorycodeswhereclause;
                    // nvl falls back to reopendate when tdtrantime is null. Because of abs, dates
                    // after the transaction date also count. With tnTotaldays = 180, a gap of 200
                    // days passes and a gap of exactly 180 does not.
                    lcSql = lcSql + "  and abs(trunc(nvl(tdtrantime, c.reopendate) -'" + tdTransactiondate.ToString("MMM dd yyyy") + "')) >" + tnTotaldays + ")";
                    lcSql += " UNION ALL ";
                    lcSql += "  ( select /*+ USE_HASH(v) INDEX_STATS(v voucherchild) PARALLEL(4)*/";
                    lcSql += "  v.divisionhoid,v.divisionho,v.customertranno2 as customertranno,v.customertranno as customertranno2,";
                    // The two number columns are swapped on this side, so the result column
                    // customertranno holds v.customertranno2. tdtrantime comes from ms_max_date.
                    lcSql += "  v.customername,(ms_max_date) as tdtrantime,v.transactiondate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild v";
                    lcSql += "  where V.firmnumber = :firmnumber";
                    lcSql = lcSql + "  and TRUNC(v.transactiondate) <= '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcSubcategorycode + " and v.categorycode in " + lceasycategorycodeswhereclause;
                    lcSql = lcSql + "  and abs(trunc(v.transactiondate -'" + tdTransactiondate.ToString("MMM dd yyyy") + "')) >" + tnTotaldays + ")";
                }
                else
                {
                    // With the previous year included, each side becomes a UNION of two selects,
                    // which removes duplicate rows within the pair. The first select has no
                    // day-gap filter, so its rows pass whatever tnTotaldays is.
                    lcSql += "  ( select /*+ USE_HASH(c) INDEX_STATS(c voucherchild) PARALLEL(4)*/";
                    lcSql += "  c.divisionhoid,c.divisionho,c.customertranno,c.refcustomertranno as customertranno2,";
                    lcSql += "  c.customername,c.tdtrantime as tdtrantime,c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild c";
                    lcSql += "  where c.firmnumber = :firmnumber";
                    lcSql = lcSql + "  and TRUNC(c.reopendate) <=  '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcCategorycode + " and c.categorycode in " + lccategorycodeswhereclause;
                    lcSql += "  union";
                    lcSql += "  select c.divisionhoid,c.divisionho,c.customertranno,c.refcustomertranno as customertranno2,";
                    lcSql += "  c.customername,c.tdtrantime as tdtrantime,c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild c";
                    lcSql += "  where c.firmnumber = :firmnumber";
                    lcSql = lcSql + "  and TRUNC(c.reopendate) <=  '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcCategorycode + " and c.categorycode in " + lccategorycodeswhereclause;
                    // Renders "1 = 0" when the category master had no active rows, which empties
                    // this select. Otherwise it renders "1 = 1".
                    lcSql = lcSql + "  and 1 = " + (lbNocategorymaster ? 0 : 1);
                    lcSql = lcSql + "  and abs(trunc(nvl(tdtrantime, c.reopendate) -'" + tdTransactiondate.ToString("MMM dd yyyy") + "')) >" + tnTotaldays + ")";
                    lcSql += " UNION ALL ";
                    lcSql += "  ( select /*+ USE_HASH(v) INDEX_STATS(v voucherchild) PARALLEL(4)*/";
                    lcSql += "  v.divisionhoid,v.divisionho,v.customertranno2 as customertranno,v.customertranno as customertranno2,";
                    lcSql += "  v.customername,(ms_max_date) as tdtrantime,v.transactiondate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild v";
                    lcSql += "  where V.firmnumber = :firmnumber";
                    lcSql = lcSql + "  and TRUNC(v.transactiondate) <= '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcSubcategorycode + " and v.categorycode in " + lceasycategorycodeswhereclause;
                    lcSql += "  union";
                    lcSql += "  select v.divisionhoid,v.divisionho,v.customertranno2 as customertranno,v.customertranno as customertranno2,";
                    lcSql += "  v.customername,(ms_max_date) as tdtrantime,v.transactiondate as reopendate,cast(null as varchar2(4000)) as errmsg";
                    lcSql += "  from voucherchild v";
                    lcSql += "  where V.firmnumber = :firmnumber";
                    lcSql = lcSql + "  and TRUNC(v.transactiondate) <= '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                    lcSql = lcSql + "  " + lcSubcategorycode + " and v.categorycode in " + lceasycategorycodeswhereclause;
                    lcSql = lcSql + "  and 1 = " + (lbNocategorymaster ? 0 : 1);
                    lcSql = lcSql + "  and abs(trunc(v.transactiondate -'" + tdTransactiondate.ToString("MMM dd yyyy") + "')) >" + tnTotaldays + ")";
                }

                // The exmaster part keeps a customer only if its number appears nowhere in the
                // list built below. That list holds voucherchild customertranno and
                // customertranno2 for the firm, plus the c-side category customertranno with no
                // firm filter. Under SQL rules, a single NULL in that list makes NOT IN match
                // nothing.
                lcSql += " UNION ALL ";
                lcSql += " ( select /*+ USE_HASH(ex) INDEX_STATS(ex exmaster) PARALLEL(4)*/ ";
                // divisionhoid is fixed at 0, and customertranno fills both number columns.
                lcSql += " 0 as divisionhoid,customerbranch as divisionho,customertranno,customertranno as customertranno2,customername as customername,";
                lcSql += " ms_max_date as tdtrantime,completedate as reopendate,cast(null as varchar2(4000)) as errmsg from exmaster ex";
                lcSql += " where firmnumber = :firmnumber";
                lcSql = lcSql + " and TRUNC(completedate) <= '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                lcSql += " and customertranno not in (";
                lcSql += " select * from(";
                lcSql = lcSql + " (select customertranno from voucherchild c where 1 = 1 " + lcCategorycode + " and c.categorycode in " + lccategorycodeswhereclause;
                lcSql += " )";
                lcSql += "  Union all";
                lcSql += "  (select customertranno2 from voucherchild v";
                lcSql += "  where V.firmnumber = :firmnumber";
                lcSql = lcSql + "  and TRUNC(v.transactiondate) <= '" + tdTransactiondate.ToString("MMM dd yyyy") + "'";
                lcSql = lcSql + "  " + lcSubcategorycode + " and v.categorycode in " + lceasycategorycodeswhereclause;
                lcSql += " )";
                lcSql += "  Union all";
                lcSql += "  (select customertranno2 from voucherchild v";
                lcSql += "  where V.firmnumber = :firmnumber)";
                lcSql += "  Union all";
                lcSql += "  (select customertranno from voucherchild v";
                lcSql += "  where V.firmnumber = :firmnumber)";
                lcSql += "  Union all";
                lcSql += "  (select customertranno2 from voucherchild v";
                lcSql += "  where V.firmnumber = :firmnumber)";
                lcSql += "  Union all";
                lcSql += "  (select customertranno from voucherchild v";
                lcSql += "  where V.firmnumber = :firmnumber)";
                // Closes, in order, the inner "select * from(", the "not in (" list and this
                // part's opening parenthesis.
                lcSql += " )))";
                lcSql += " UNION ALL ";
                // Voucherchild rows outside both category lists, limited only by firm and
                // lcWhereclause, with no date or gap condition.
                lcSql += " ( select /*+ INDEX_STATS(c voucherchild) PARALLEL(4)*/";
                lcSql += " c.divisionhoid,c.divisionho,c.customertranno,c.refcustomertranno as customertranno2,c.customername,";
                lcSql += " c.tdtrantime as tdtrantime,c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                lcSql += " from voucherchild c";
                lcSql = lcSql + " where c.categorycode not in " + lccategorycodeswhereclause;
                lcSql = lcSql + " and c.categorycode not in " + lceasycategorycodeswhereclause;
                lcSql = lcSql + " and c.firmnumber = :firmnumber" + lcWhereclause;
                lcSql += ")";
                lcSql += " UNION ALL ";
                // Rows in the second category list, with the two number columns swapped the other
                // way compared with the v-side part above.
                lcSql += " ( select /*+ INDEX_STATS(c voucherchild) PARALLEL(4)*/";
                lcSql += " c.divisionhoid,c.divisionho,c.refcustomertranno as customertranno,c.customertranno as customertranno2,c.customername,";
                lcSql += " c.tdtrantime as tdtrantime,c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                lcSql += " from voucherchild c";
                lcSql = lcSql + " where c.categorycode in " + lceasycategorycodeswhereclause;
                lcSql = lcSql + " and c.firmnumber = :firmnumber" + lcWhereclause;
                lcSql += ")";
                lcSql += " UNION ALL ";
                // Exmaster linked through lonmaster to voucherchild. When returndate is on or
                // after reopendate, the identifying columns become null and divisionhoid becomes
                // 0, so the message loop later skips the row. A null returndate makes the
                // comparison unknown, and the exmaster values are kept.
                lcSql += " ( select /*+ INDEX_STATS(c voucherchild) PARALLEL(4)*/";
                lcSql += " (case when trunc(c.returndate) >= trunc(c.reopendate) then 0 else e.divisionhoid end) as divisionhoid,";
                lcSql += " (case when trunc(c.returndate) >= trunc(c.reopendate) then null else e.divisionho end) as divisionho,";
                lcSql += " (case when trunc(c.returndate) >= trunc(c.reopendate) then null else e.customertranno end) as customertranno,";
                lcSql += " e.customertranno as customertranno2,";
                lcSql += " (case when trunc(c.returndate) >= trunc(c.reopendate) then null else e.customername end) as customername,";
                lcSql += " (case when trunc(c.returndate) >= trunc(c.reopendate) then null else e.completedate end) as tdtrantime,";
                lcSql += " c.reopendate as reopendate,cast(null as varchar2(4000)) as errmsg";
                lcSql += " from exmaster e";
                lcSql += " inner join lonmaster b on b.customertranno = e.customertranno";
                lcSql += " inner join voucherchild c on b.tranno = c.loantranno";
                lcSql += " where c.firmnumber = :firmnumber";
                lcSql += ")";
                // Sorts by result positions: divisionhoid, then divisionho, then customertranno.
                lcSql += " order by 1, 2, 3";

                OracleCommand loCursorcommand = new OracleCommand(lcSql, loVelmera.gcConn);
                // Binding by name lets every :firmnumber in the text share this one parameter. A
                // null firm number is sent as DBNull, and "= NULL" matches no rows.
                loCursorcommand.BindByName = true;
                loCursorcommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter = new OracleDataAdapter(loCursorcommand);
                loVelmera.moDataadapter.Fill(lcCursor);
                #endregion

                #region message template
                // Holds the DORMANT template rows. Only row 0 is read, for its messagetype and
                // errmsg.
                DataTable lcCustomerlastactivedatecursor = new DataTable();
                lcSql = "select /*+ INDEX_STATS(m messagemaster) */";
                lcSql += " m.messagetype,";
                lcSql += " m.errmsg";
                lcSql += " from messagemaster m";
                lcSql += " where m.messagename = 'DORMANT'";
                lcSql += " and nvl(m.active,0) = 1";
                lcSql = lcSql + " and m.firmnumber = :firmnumber";
                // The template is also limited to the current financial year, so a firm that has
                // no template for this year gets no result.
                lcSql = lcSql + " and m.Financialyear = :financialyear";

                OracleCommand loTemplatecommand = new OracleCommand(lcSql, loVelmera.gcConn);
                loTemplatecommand.BindByName = true;
                loTemplatecommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loTemplatecommand.Parameters.Add("financialyear", (object)loVelmera.gcFinancialyear ?? DBNull.Value);
                loVelmera.moDataadapter = new OracleDataAdapter(loTemplatecommand);
                loVelmera.moDataadapter.Fill(lcCustomerlastactivedatecursor);

                // Without a template the method returns null with "Error", even if dormant rows
                // were found.
                if (lcCustomerlastactivedatecursor.Rows.Count == 0)
                {

                    loVelmera.gcErrormessage = "Error";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                string lcChannel = string.Empty;
                // Convert.ToUInt32 throws on a null or negative value, and the catch block handles
                // that. Type 5 gives "E", types 2, 6, 7, 10 and 11 give "S", and anything else
                // gives "N".
                switch (Convert.ToUInt32(lcCustomerlastactivedatecursor.Rows[0]["messagetype"]))
                {
                    case 5:
                        lcChannel = "E";
                        break;
                    case 2:
                    case 6:
                    case 7:
                    case 10:
                    case 11:
                        lcChannel = "S";
                        break;
                    default:
                        lcChannel = "N";
                        break;
                }
                #endregion

                #region build messages
                // Rows whose CUSTOMERTRANNO is null or empty keep a null errmsg. The nulled rows
                // of the exmaster-lonmaster part fall into this group.
                for (int lnRow = 0; lnRow <= lcCursor.Rows.Count - 1; lnRow++)
                {

                    if (!string.IsNullOrEmpty(Convert.ToString(lcCursor.Rows[lnRow]["CUSTOMERTRANNO"])))
                    {
                        #region get last active date and reopendate
                        // Fractional days measured from DateTime.Now, not from tdTransactiondate.
                        // A reopen 36 hours ago gives 1.5. A null date leaves the value at 0,
                        // which the default text treats as absent.
                        double tndays = 0.00;
                        if (System.DBNull.Value.Equals(lcCursor.Rows[lnRow]["reopendate"]) == false)
                        {
                            tndays = (DateTime.Now - Convert.ToDateTime(lcCursor.Rows[lnRow]["reopendate"])).TotalDays;
                        }

                        double tndaysLastActivedate = 0.00;
                        if (System.DBNull.Value.Equals(lcCursor.Rows[lnRow]["tdtrantime"]) == false)
                        {
                            tndaysLastActivedate = (DateTime.Now - Convert.ToDateTime(lcCursor.Rows[lnRow]["tdtrantime"])).TotalDays;
                        }

                        #endregion get last active date and reopendate

                        // The default text is used when the template's errmsg is blank.
                        if (lcCustomerlastactivedatecursor.Rows.Count == 0 || string.IsNullOrWhiteSpace(Convert.ToString(lcCustomerlastactivedatecursor.Rows[0]["errmsg"])))
                        {
                            // Starts with "Dormant," and the trimmed number followed directly by
                            // the channel letter, for example "Dormant,123S". Each non-zero day
                            // count, at full double precision, adds its value and the customer
                            // name. The Replace calls then collapse ",''" and "'','" into single
                            // commas.
                            lcCursor.Rows[lnRow]["errmsg"] = ("Dormant" + ',' + Convert.ToString(lcCursor.Rows[lnRow]["CUSTOMERTRANNO"]).Trim() + lcChannel
                                + (tndays == 0 ? "" : "," + tndays + ",''," + Convert.ToString(lcCursor.Rows[lnRow]["customername"]) + "'")
                                + (tndaysLastActivedate == 0.00 ? "" : "," + tndaysLastActivedate + ",''," + Convert.ToString(lcCursor.Rows[lnRow]["customername"]) + "'"))
                                .Replace(",''", ",").Replace("'','", ",").Replace(",''", ",");
                        }
                        else
                        {
                            // The template's placeholder words are replaced in this order:
                            // tndaysLastActivedate, tndays, customername, customerid,
                            // customertranno, errmsg. A token that contains another is replaced
                            // before it, so reordering these calls changes the output.
                            string lcErrmsg = Convert.ToString(lcCustomerlastactivedatecursor.Rows[0]["errmsg"]).Replace("tndaysLastActivedate", Convert.ToString(tndaysLastActivedate)).Replace("tndays", Convert.ToString(tndays));
                            // The customer name goes in before the number placeholders are
                            // replaced.
                            lcErrmsg = lcErrmsg.Replace("customername", Convert.ToString(lcCursor.Rows[lnRow]["customername"]));
                            // "customerid" receives the untrimmed number, while "customertranno"
                            // below receives the trimmed one.
                            lcErrmsg = lcErrmsg.Replace("customerid", Convert.ToString(lcCursor.Rows[lnRow]["CUSTOMERTRANNO"]));
                            lcErrmsg = lcErrmsg.Replace("customertranno", Convert.ToString(lcCursor.Rows[lnRow]["CUSTOMERTRANNO"]).Trim());
                            // The word "errmsg" in the template also becomes the customer name.
                            lcErrmsg = lcErrmsg.Replace("errmsg", Convert.ToString(lcCursor.Rows[lnRow]["customername"]));

                            // Applies the same quote-collapsing steps as the default text.
                            lcCursor.Rows[lnRow]["errmsg"] = lcErrmsg.Replace(",''", ",").Replace("'','", ",").Replace(",''", ",");
                        }
                    }
                }
                #endregion

                // Reports the count of all returned rows, including rows skipped by the message
                // loop, for example "successful42".
                loVelmera.gcErrormessage = "successful" + lcCursor.Rows.Count;

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return lcCursor;
            }
            catch (Exception e)
            {

                string loStackTrace = string.Empty;
                // Keeps the stack-trace text starting six characters after the first " on " that
                // is not at position 0. If there is no such match, it stays empty.
                if (Regex.IsMatch(e.StackTrace, " on "))
                {
                    if (Regex.Match(e.StackTrace, " on ").Index > 0)
                    {
                        loStackTrace = e.StackTrace.Substring(Regex.Match(e.StackTrace, " on ").Index + 6);
                    }
                }

                // The pieces are joined with no spaces around the method name.
                loVelmera.gcErrormessage = "ERROR-" + e.Message + System.Environment.NewLine + "WHILE WORKING ON" + System.Reflection.MethodBase.GetCurrentMethod().Name + "ON" + loStackTrace;
                // Logs the method name, the stack trace, the message, the firm and the SQL text
                // that was being run when the failure happened.
                loVelmera.WriteToErrorLog("getDormantaccountdetails", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, "sexp" + ".DEV", lcSql);

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
