/*
 * Builds one large Oracle query over the current auto-trade action table and runs it into a
 * DataTable, returning null on any failure. Levelbrok first checks that the shared connection in
 * loVelmera is open and that a 64-bit system is running a 64-bit process. It then builds filter
 * fragments as strings: branch access, hierarchy sub-filters, exchange, book type, settlement,
 * firm, transaction type, zone, region and branch. The same fragments are pasted into three nearly
 * identical SELECT blocks joined by UNION ALL, each joining the action table to a client-master
 * subquery, a branch table and a list of allowed branch ids. Escapequote and Quotelist turn caller
 * text into quoted SQL literals. Only the firm filter adds bind parameters, which Boundadapter
 * receives with the finished SQL.
 */
using System;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; null is
        /// treated as empty. Example: O'Neil becomes O''Neil, which Oracle reads back as O'Neil.
        /// </summary>
        private static string Escapequote(string tcValue)
        {
            return (tcValue ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Turns a semicolon-separated list into a comma-separated list of quoted literals for an
        /// IN clause. Example: "NSE;'BSE'" becomes 'NSE','BSE'. A null or empty input yields ''
        /// (one empty literal), so the IN list is never syntactically empty.
        /// </summary>
        private static string Quotelist(string tcValue)
        {
            // Splitting keeps empty items, so "A;;B" gives three items, and the middle one becomes
            // ''.
            string[] laItems = (tcValue ?? string.Empty).Split(';');
            for (int i = 0; i < laItems.Length; i++)
            {
                // Only quote characters at the ends are stripped before escaping; spaces are kept,
                // so " BSE" stays " BSE" inside its literal.
                laItems[i] = Escapequote(laItems[i].Trim('\''));
            }
            // The outer quotes wrap the first and last item, and "','" joins the rest, so a single
            // item "X" yields 'X'.
            return "'" + string.Join("','", laItems) + "'";
        }

        /// <summary>
        /// Returns every matching action row for the user's branch scope as a DataTable, or null
        /// when a precheck fails or any step throws; on null, the reason is in
        /// loVelmera.gcErrormessage. Settlement bounds are inclusive, and the date bounds are
        /// day-level because only the date part of tdStartdate and tdEnddate is formatted into the
        /// SQL.
        /// </summary>
        public System.Data.DataTable Levelbrok(int tnEntireexchange, string tcExchangecode, int tnEntirebooktype
            , string tcBooktypecode, int tnStartsettlement, int tnEndSettlement, System.DateTime tdStartdate
            , System.DateTime tdEnddate, int tnIgnorefirmnumber, int tnAngleselection, int tnDatasessionid
            , string tcBackend, string tcMainstring, string tcSubstring, string tcTransactiontype
            , int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter
            , int tnEntirebranch, string tcBranchfilter, string tcFirmFilter
            , Velmera.ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch block can pass the SQL built so far to the
            // error log.
            string lcSqlstr = string.Empty;


            // Each lc* fragment is empty or starts with " and ..." (or a newline then " and"), so
            // it can be appended to a WHERE clause in any order without further joining.
            string lcBranchdetail = string.Empty;
            string lcExchange = string.Empty;
            string lcBooktype = string.Empty;
            string lcSettlementtype = string.Empty;
            string lcFirmnumber = string.Empty;
            string lctransactiontype = string.Empty;

            System.Data.DataTable ldt = new System.Data.DataTable();
            // Bind parameters for the query. Only the firm-filter step passes this list on,
            // through BindInList, before Boundadapter receives it.
            System.Collections.Generic.List<Oracle.ManagedDataAccess.Client.OracleParameter> loParameters = new System.Collections.Generic.List<Oracle.ManagedDataAccess.Client.OracleParameter>();
            // Hierarchy sub-filter shared by the client-master subqueries and the outer WHERE of
            // every block. It stays empty unless the sub-branch path sets a hierarchy flag.
            string lcSubfilter = string.Empty;

            try
            {
                // Precondition: the caller must open gcConn first. This path appends to any
                // earlier message and returns null without touching the connection.
                if (loVelmera.gcConn.State != System.Data.ConnectionState.Open) {
                    loVelmera.gcErrormessage = loVelmera.gcErrormessage + Environment.NewLine + "Connection not open!";
                    return null;
                }

                // A 32-bit process on a 64-bit system is rejected. Unlike the open check, this
                // path replaces the message and closes the connection, so the caller must reopen
                // it before trying again.
                if (Environment.Is64BitOperatingSystem) {
                    if (!Environment.Is64BitProcess) {
                        loVelmera.gcErrormessage = "The system is not configured to release the form. Please launch AccLite Desktop from the Start menu to release the screen.";
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // All fragments are reset to empty before building, so each one holds only what
                // this call adds.
                lcBranchdetail = string.Empty;
                lcExchange = string.Empty;
                lcBooktype = string.Empty;
                lcSettlementtype = string.Empty;
                lcFirmnumber = string.Empty;
                lctransactiontype = string.Empty;

                ldt = new System.Data.DataTable();
                lcBranchdetail = "";
                // The branch-access restriction applies only when the branch id starts with "2"
                // and is not exactly "200"; every other branch id leaves lcBranchdetail empty
                // here. An empty gcBranchid makes Substring throw, which the catch block turns
                // into a null result.
                if (loVelmera.gcBranchid.Substring(0, 1) == "2")
                {
                    if (loVelmera.gcBranchid != "200")
                    {
                        // With gnSubho set to 1, access is widened to a list of sub-branches;
                        // otherwise the else branch below limits rows to the user's own branch
                        // code.
                        if (loVelmera.gnSubho == 1)
                        {
                            // Long sub-branch lists (more than 75 entries) without an individual
                            // login use a subquery on the partner-branch mapping table, keyed by
                            // the session firm number (or '0') and the user id, instead of a
                            // literal list.
                            if (loVelmera.gaSubbranchho.Length > 75 && loVelmera.gnIndividuallogin != 1)
                            {
                                lcBranchdetail = " and a.source_boid in (select ho.branchho_number " + Environment.NewLine
                                    + " from angelfin. COM_PARTNERBRANCH_MAPPING_PLUS  ho " + Environment.NewLine
                                    + " where  ho.key_firmnumber  in ('" + Escapequote(loVelmera.gcFirmnumber) + "','0' ) " + Environment.NewLine
                                    + " and ho.user_id = '" + Escapequote(loVelmera.gcUserid) + "')";
                            }
                            else
                            {

                                // Builds a literal IN list from gaSubbranchho, one quoted entry
                                // per line, and stops at the first blank entry that follows a used
                                // one.
                                lcBranchdetail = " and a.source_boid in (";
                                for (int i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                                {
                                    lcBranchdetail += "'" + Escapequote(loVelmera.gaSubbranchho[i]) + "'" + Environment.NewLine;
                                    // Looks one entry ahead: a non-blank next entry adds a comma,
                                    // and a blank next entry closes the list and ends the loop.
                                    // Example: ["B1","B2",""] yields in ('B1',\n'B2'\n) and stops
                                    // before the blank.
                                    if ((i + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                        {
                                            lcBranchdetail += ",";
                                        }
                                        else {
                                            lcBranchdetail += ")";
                                            break;
                                        }
                                    }
                                }
                                // When the loop reaches the last entry without finding a blank,
                                // the list is still open and is closed here.
                                if (!lcBranchdetail.EndsWith(")", StringComparison.Ordinal)) lcBranchdetail += ")";
                                // Any one hierarchy flag switches on a per-code sub-filter on the
                                // client master (alias b). The column comes from the first flag
                                // set, in this order: family, sub-family, dealer, current dealer,
                                // cross dealer, team leader, introducer. If only the relationship
                                // flag is set, the column is rm_code.
                                if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1
                                    || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1
                                    || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                                {
                                    // Seeds an OR chain: "1=0 or" is false on its own, so the
                                    // result is true only if some "(1=1 and b.col in ('code'))"
                                    // group matches. Example for dealer codes D1 and D2: and (1=0
                                    // or (1=1 and b.dealer_code in ('D1')) or (1=1 and
                                    // b.dealer_code in ('D2'))).
                                    lcSubfilter += " and (1=0 or (1=1";
                                    // Loops over gaSubbranchcode, one group per code, using the
                                    // same look-ahead rule as the branch list above.
                                    for (int i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                    {
                                        if (loVelmera.gnFamilyfilter == 1)
                                        {
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.family_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnSubFamilyfilter == 1)
                                        {
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.subfamilycode in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnDealerfilter == 1)
                                        {

                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.dealer_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnCurDealerfilter == 1)
                                        {

                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.current_dealer_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnCrossdealerfilter == 1)
                                        {

                                            // Cross-dealer rows are those whose dealer code is the
                                            // given code but whose current dealer code is a
                                            // different one.
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.dealer_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "') and b.current_dealer_code != '" + Escapequote(loVelmera.gaSubbranchcode[i]) + "'" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnTeamleaderfilter == 1)
                                        {
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.teamleader_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else if (loVelmera.gnIntroducerfilter == 1)
                                        {
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.introducer_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }
                                        else
                                        {
                                            // Reached when only the relationship flag is set,
                                            // because the enclosing test needs at least one flag
                                            // and every other flag is checked first.
                                            lcSubfilter = lcSubfilter + Environment.NewLine + " and b.rm_code in ('" + Escapequote(loVelmera.gaSubbranchcode[i]) + "')" + Environment.NewLine;
                                        }

                                        // A non-blank next code opens a new OR group; a blank one
                                        // closes the group and the outer parenthesis, then stops
                                        // the loop.
                                        if ((i + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                        {
                                            if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                            {
                                                lcSubfilter += ") or (1=1";
                                            }
                                            else {
                                                lcSubfilter += "))";
                                                break;
                                            }
                                        }
                                    }
                                    // Every group fragment ends with a newline, so the string ends
                                    // with "))" only after the break path. Otherwise both
                                    // parentheses are still open and are closed here.
                                    if (!lcSubfilter.EndsWith("))", StringComparison.Ordinal)) lcSubfilter += "))";
                                }

                            }
                        }
                        else {
                            // Without sub-branch access, rows are limited to the user's own branch
                            // code, quoted as a single literal.
                            lcBranchdetail = " and a.source_boid in ('" + Escapequote(loVelmera.gcBranchcode) + "')";
                        }

                    }
                }

                // Exchange restriction from a semicolon list; a blank or null code means all
                // exchanges.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    lcExchange = " and a.exchange_code in (" + Quotelist(tcExchangecode) + ")";
                }
                if (!string.IsNullOrWhiteSpace(tcBooktypecode))
                {
                    // Book-type codes take effect only when both tnEntireexchange and
                    // tnEntirebooktype are 0; otherwise the fragment stays empty even if codes
                    // were passed.
                    lcBooktype = (tnEntireexchange == 0 && tnEntirebooktype == 0) ? " and a.book_type in (" + Quotelist(tcBooktypecode) + ")" : "";
                }

                lcSettlementtype = "";
                // Settlement filtering applies only when tnEntireexchange is 0 and
                // tnAngleselection is neither 6 nor -6.
                if (tnEntireexchange == 0)
                {
                    if (Math.Abs(tnAngleselection) != 6)
                    {
                        // Equal bounds give a single equality with the number quoted, for example
                        // 5 gives settlement_id = '5'. Different bounds give an inclusive range,
                        // for example 3 and 7 give >= 3 and <= 7.
                        if (tnStartsettlement == tnEndSettlement)
                        {
                            lcSettlementtype = " and a.settlement_id = '" + tnStartsettlement + "'";
                        }
                        else
                        {
                            lcSettlementtype = " and a.settlement_id >= " + tnStartsettlement + Environment.NewLine + " and a.settlement_id <= " + tnEndSettlement + "";
                        }
                    }
                }

                // With tnIgnorefirmnumber 0, rows must carry the session firm number as a quoted
                // literal. Otherwise tcFirmFilter, with ';' and ',' turned into '~', goes to
                // BindInList together with loParameters, and its returned text fills the IN list.
                // A null tcFirmFilter on that path throws and ends in the catch block.
                lcFirmnumber = ((tnIgnorefirmnumber == 0)) ? lcFirmnumber = lcFirmnumber + Environment.NewLine + " and firm_number = " + "'" + Escapequote(loVelmera.gcFirmnumber) + "'" : lcFirmnumber + Environment.NewLine + " and firm_number in (" + financialsummary.finadetails.BindInList(tcFirmFilter.Replace(";", "~").Replace(",", "~"), "firmfilter", loParameters) + ")";
                lctransactiontype = "";
                // Codes "1", "2" and "3" select buys, sales or online-flag rows; any other value,
                // including null, applies no transaction filter. This fragment has no leading
                // space and relies on the newline placed before it when it is appended.
                switch (tcTransactiontype) {
                    case "1":
                        lctransactiontype = "and a.transaction_type = 'BUY'";
                        break;
                    case "2":
                        lctransactiontype = "and a.transaction_type = 'SALE'";
                        break;
                    case "3":
                        lctransactiontype = "and a.online_flag = '3'";
                        break;
                }
                string lcBranchnumberfilterconso = string.Empty;
                string lcSubfilterconso = string.Empty;
                // A specific zone (tnEntireZone 0) limits source_boid to the semicolon list in
                // tcZonefilter.
                if (tnEntireZone == 0)
                {
                    lcBranchnumberfilterconso = Environment.NewLine + " and a.source_boid in (" + Quotelist(tcZonefilter) + ")";
                }

                // A region restriction on the client master is applied whenever tnEntireregion is
                // 0, whatever the zone flag is.
                if (tnEntireregion == 0)
                {
                    if (tnEntireZone == 0)
                    {
                        lcSubfilterconso = Environment.NewLine + " and b.region_code in (" + Quotelist(tcRegionfilter) + ")";
                    }
                    else
                    {
                        lcSubfilterconso = Environment.NewLine + " and b.region_code in (" + Quotelist(tcRegionfilter) + ")";
                    }

                }

                // The user's branch list is added to lcBranchdetail, so it lands next to the
                // access restriction at the end of each block's WHERE.
                if (tnEntirebranch == 0)
                {
                    lcBranchdetail = lcBranchdetail + Environment.NewLine + " and a.source_boid in (" + Quotelist(tcBranchfilter) + ")";
                }
                // First of three UNION ALL blocks. Each block is an outer projection over an inner
                // join, and all three must keep the same column count and order, or the union
                // fails.
                lcSqlstr = string.Empty;

                // Outer column positions matter: the final ORDER BY 1,2,3,5 refers to firm_number,
                // settlement_id, client_code and dp_id.
                lcSqlstr += "select firm_number, settlement_id, client_code, source_boid, dp_id," + Environment.NewLine;

                lcSqlstr += "       action_taken_for_boid action_for_boid, action_taken_for action_for, client_name, isin, security_name,";

                lcSqlstr += "       primary_units,";

                lcSqlstr += "       trim_qty,";

                lcSqlstr += "       Price_Per_Unit,";

                lcSqlstr += "       client_rate, other_rate, counter_rate, transaction_type,";

                lcSqlstr += "       action_taken_for_boid, action_taken_for,";

                lcSqlstr += "       introducer_code,introducer_name , teamleader_code,teamleader_name,";

                lcSqlstr += "       case when ltrim(rtrim(dealer_name)) like '%-%' then dealer_code else dealer_code end dealer_code";

                lcSqlstr += "       ,client_credit,tran_type,";

                lcSqlstr += "       trim(dealer_name) dealer_name,";

                lcSqlstr += "       case when ltrim(rtrim(relator_name)) like '%-%' then relator_code else relator_code end relator_code,relator_name," + Environment.NewLine;

                lcSqlstr += "       case when ltrim(rtrim(dealercurrent_name)) like '%-%' then dealercurrent_code else dealercurrent_code end dealercurrent_code,dealercurrent_name,action_taken_by,";

                lcSqlstr += "       action_taken_for, action_recorded_in, action_date, action_seen_on,";

                lcSqlstr += "       action_seen_sequence" + Environment.NewLine;

                lcSqlstr += "  from (" + "" + Environment.NewLine;

                // gcDatabaseName is pasted in front of column names such as firmnumber,
                // FIRM_NUMBER and isactive, so it must be a valid column-name prefix or empty;
                // empty gives b.firmnumber.
                lcSqlstr += "select b." + loVelmera.gcDatabaseName + "firmnumber firm_number, a.settlement_id,";

                lcSqlstr += "       b.client_code, a.source_boid, a.dp_id,";

                lcSqlstr += "       b.client_name, a.isin, b.security_name," + Environment.NewLine;

                lcSqlstr += "       a.primary_units,";
                lcSqlstr += "       a.trim_qty,";

                lcSqlstr += "       primary_rate Price_Per_Unit, " + Environment.NewLine;

                // Client rate falls back from client_credit to client_brok to 0. Example: a null
                // credit with a client_brok of 0.05 gives 0.05; both null give 0.
                lcSqlstr += "       nvl(b.client_credit, nvl(b.client_brok, 0)) client_rate,";
                lcSqlstr += "       nvl(b.insti_brok, 0) other_rate,";

                lcSqlstr += "       b.counter_brok counter_rate, a.transaction_type," + Environment.NewLine;

                lcSqlstr += "       a.action_taken_for_boid, c.other_entity_name action_taken_for," + Environment.NewLine;

                // Line feeds are removed from names so that each row stays on one line in the grid
                // or export.
                lcSqlstr += "       b.introducer_code, replace(b.introducer_name,chr(10),'') introducer_name,";

                lcSqlstr += "       b.teamleader_code, replace(b.teamleader_name,chr(10),'') teamleader_name, ";

                // In this first block, dealer names containing "-2" keep only the text before
                // their last hyphen. Example: "ABC-2" has its last '-' at position 4, substr takes
                // the first 3 characters, giving "ABC". Other names only lose "-1", hyphens, CR
                // and LF, so "XYZ-1" gives "XYZ".
                lcSqlstr += "       case when  replace(replace(b.dealer_name,chr(10),''),chr(13),'') like '%-2%'  ";

                lcSqlstr += "       then ltrim(replace(replace(replace(replace(substr(replace(b.dealer_name,chr(10),''),0,instr(replace(b.dealer_name,chr(10),''),'-',-1)-1),'-2',''),'-',''),chr(10),''),chr(13),'')) else ltrim(replace(replace(replace(replace(b.dealer_name,'-1',''),'-',''),chr(10),''),chr(13),'')) end dealer_code,";

                // The displayed dealer name comes from the database function RCDOM_NAME applied to
                // the dealer code, then has CR, LF, "-1" and hyphens removed.
                lcSqlstr += "       replace(replace(replace(replace(RCDOM_NAME(b.dealer_code),chr(10),''),chr(13),''),'-1',''),'-','') dealer_name," + Environment.NewLine;

                lcSqlstr += "       b.family_code relator_code, replace(replace(b.family_name,chr(10),''),chr(13),'') relator_name ," + Environment.NewLine;

                // The current dealer code is derived from current_dealername by the same "-2" rule
                // as the dealer code above.
                lcSqlstr += "          case when  replace(replace(b.current_dealername,chr(10),''),chr(13),'') like '%-2%'  ";

                lcSqlstr += "       then ltrim(replace(replace(replace(replace(substr(replace(b.current_dealername,chr(10),''),0,instr(replace(b.current_dealername,chr(10),''),'-',-1)-1),'-2',''),'-',''),chr(10),''),chr(13),'')) else ltrim(replace(replace(replace(replace(b.current_dealername,'-1',''),'-',''),chr(10),''),chr(13),'')) end dealercurrent_code,";

                lcSqlstr += "          replace(replace(replace(replace(b.current_dealer_name,chr(10),''),chr(13),''),'-1',''),'-','') dealercurrent_name,a.action_taken_by, b.Tran_Type, "+ Environment.NewLine;
                lcSqlstr += "       a.action_taken_for, a.action_recorded_in, a.action_date, a.action_seen_on," + Environment.NewLine;

                lcSqlstr += "       a.action_seen_sequence " + Environment.NewLine;

                // a is the current auto-trade action table; b is the client-master subquery built
                // next; the two are joined in the WHERE below.
                lcSqlstr += "  from ldautosauda.AUTOSAUDA_CURRENT a, " + Environment.NewLine;

                // tcSubstring is inserted as raw SQL just before "Client_Credit", so it must be
                // column text that fits that spot. It is also compared below to decide how the
                // second union arm is written.
                lcSqlstr += "         (select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit,"+
                    " Client_Brok, Insti_Brok, counter_brok, Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;
                    
                lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code,rm_name, team_code team_code," + Environment.NewLine;

                lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport, getRCDOM_NAME(dealer_code) dealer_Name,  current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                // Product code "03" takes BranchID as DomBranch, fills the sub-family and
                // research-vendor columns, and reads invalididsyncrecords. Any other product code
                // reads the brokerage client master with empty placeholders for those columns,
                // filtered by firm number and lcSubfilter.
                if (loVelmera.gcProductcode == "03")
                {
                    lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok FROM invalididsyncrecords ";
                }
                else {
                    lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                    lcSqlstr += "from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                    // gcFirmnumber is inserted unquoted, both whole and without its first
                    // character. Example: "12" gives in (12,2). An empty value makes Substring(1)
                    // throw, which ends in the catch block.
                    lcSqlstr += " where firmnumber  in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                }
                
                // Exactly one of these two branches appends a second DISTINCT arm over the client
                // master. UNION, unlike UNION ALL, also removes rows that appear in both arms.
                if (!(tcSubstring == ",command,effective_date")) {
                    lcSqlstr += "     union" + Environment.NewLine + " select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit,"+
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;
                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code, rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport,getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += "BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode,getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from getclientmaster_brok_gstatebal" + Environment.NewLine;
                    }
                    else {
                        lcSqlstr += "               DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                        lcSqlstr += "         from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                }
                else if (!(tcSubstring == "a.command,a.effective_date")) {
                    // Same second arm as the branch above; only the leading newline differs.
                    lcSqlstr += Environment.NewLine + " union" + Environment.NewLine + "  select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit,"+
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;

                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code,rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport, getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from getclientmaster_brok_gstatebal " + Environment.NewLine;
                    }
                    else {
                        lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                        lcSqlstr += "          from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                }

                // The subquery closes as b, and the branch table c plus the allowed-branch list z
                // are added to the FROM list.
                lcSqlstr += "          ) b, anglenstcl.branches c, " + Environment.NewLine;
                lcSqlstr += "         (select boid " + Environment.NewLine;
                // With tnEntireZone 1, z is every branch flagged HO_BO = 'Y'. Otherwise it is the
                // branch ids from the zone-wise customer table whose remisier code is a ZON
                // institution code equal to the user's branch code.
                if (tnEntireZone == 1)
                {
                    lcSqlstr += "            from  branches" + Environment.NewLine;
                    lcSqlstr += "            where HO_BO = 'Y'" + Environment.NewLine;
                }
                else
                {
                    lcSqlstr += "          from  THIRDPARTYANGEL.zonewisecust_exl" + Environment.NewLine;
                    lcSqlstr += "    where remisiercd in (" + Environment.NewLine;
                    lcSqlstr += "        select institutioncode" + Environment.NewLine;
                    lcSqlstr += "          from thirdpartyangel.remisierdets" + Environment.NewLine;
                    // This parenthesis closes the inner institution subquery; the ") z" below
                    // closes the outer one.
                    lcSqlstr += "          where institution = 'ZON'" +
                        " and institutioncode = '" + Escapequote(loVelmera.gcBranchcode) + "')";
                }

                lcSqlstr += ") z" + Environment.NewLine;

                // Join rules: same exchange, same settlement, same scrip, same firm, and c must be
                // either the source branch or the branch the action was taken for.
                lcSqlstr += " where a.exchange_code = b.exchange" + Environment.NewLine;

                // Client codes are compared by their digits only. Example: "A1234B" and "1234"
                // both reduce to 1234 and match.
                lcSqlstr += "   and regexp_replace(b.client_code, '[^0-9]+',NULL)  = regexp_replace(a.client_code, '[^0-9]+',NULL)" + Environment.NewLine;

                lcSqlstr += "   and a.settlement_id = b.settlementid" + Environment.NewLine;

                lcSqlstr += "   and a.exchange_stock_id = b.scripcode" + Environment.NewLine;

                lcSqlstr += "   and b.firm_number = a.firm_number" + Environment.NewLine;

                lcSqlstr += "   and c.boid in (a.source_boid, a.action_taken_for_boid)" + Environment.NewLine;

                // gcBranchcode is inserted without quoting, so it must already be a valid SQL
                // value list; elsewhere it is escaped and quoted as a single literal.
                lcSqlstr += "   and a.source_boid  in (" + loVelmera.gcBranchcode + ")" + Environment.NewLine;

                lcSqlstr += "   and z.boid = c.boid" + Environment.NewLine;


                // Rows flagged as invalid settlements are always excluded; a positive
                // tnDatasessionid also limits rows to that data session.
                if (tnDatasessionid > 0)
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0" + Environment.NewLine;
                    lcSqlstr += " and a.datasession_id = " + tnDatasessionid + "" + Environment.NewLine;
                }
                else
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0" + Environment.NewLine;
                }

                // The shared fragments are appended in a fixed order; an empty fragment leaves
                // only a blank line.
                lcSqlstr += lcBranchnumberfilterconso + Environment.NewLine + lcSubfilterconso + Environment.NewLine + lcSubfilter + Environment.NewLine + lctransactiontype + Environment.NewLine + lcExchange + Environment.NewLine + lcBooktype + Environment.NewLine;

                // A null isactive counts as 9, so rows with isactive 1 or no value pass and any
                // other value is dropped.
                lcSqlstr += "   and nvl(b." + loVelmera.gcDatabaseName + "isactive,9) in (1,9)" + Environment.NewLine;

                lcSqlstr += "   and a.action_date between" + Environment.NewLine;

                // The date is formatted with a three-letter month, such as 05-Mar, and parsed back
                // with Oracle's 'dd-mon-yyyy'. Only the day is kept, so if action_date holds a
                // time of day, rows after midnight on the end date fall outside the range.
                lcSqlstr += "       to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') and" + Environment.NewLine;

                lcSqlstr += "       to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')" + Environment.NewLine;

                // Settlement, firm and branch restrictions end the first block's WHERE.
                lcSqlstr += lcSettlementtype + Environment.NewLine + lcFirmnumber + Environment.NewLine + lcBranchdetail;

                lcSqlstr += "" + Environment.NewLine;

                // UNION ALL keeps duplicate rows coming from different blocks.
                lcSqlstr += ")" + Environment.NewLine + "UNION ALL" + Environment.NewLine;

                // The second block repeats the first; only its dealer-code derivation uses "not
                // like '%-2%'".
                lcSqlstr += "SELECT firm_number, settlement_id, client_code, source_boid, dp_id, " + Environment.NewLine;

                lcSqlstr += "       action_taken_for_boid action_for_boid, action_taken_for action_for, client_name, isin, security_name," + Environment.NewLine;

                lcSqlstr += "       primary_units," + Environment.NewLine;

                lcSqlstr += "       trim_qty, " + Environment.NewLine;

                lcSqlstr += "       Price_Per_Unit, " + Environment.NewLine;

                lcSqlstr += "       client_rate, other_rate, counter_rate , tran_type," + Environment.NewLine;

                lcSqlstr += "       action_taken_for_boid, action_taken_for," + Environment.NewLine;

                lcSqlstr += "       introducer_code,introducer_name , teamleader_code,teamleader_name," + Environment.NewLine;

                lcSqlstr += "       case when ltrim(rtrim(dealer_name)) not like '%-%' then dealer_code else dealer_code end dealer_code" + Environment.NewLine;

                lcSqlstr += "       ,client_credit,tran_type," + Environment.NewLine;

                lcSqlstr += "       trim(dealer_name) dealer_name," + Environment.NewLine;

                lcSqlstr += "       case when ltrim(rtrim(relator_name)) not like '%-%' then relator_code else relator_code end relator_code,relator_name,case when ltrim(rtrim(dealercurrent_name)) not like '%-%' then dealercurrent_code else dealercurrent_code end dealercurrent_code,dealercurrent_name,action_taken_by," + Environment.NewLine;

                lcSqlstr += "       action_taken_for, action_recorded_in, action_date, action_seen_on," + Environment.NewLine;

                lcSqlstr += "       action_seen_sequence" + Environment.NewLine;

                lcSqlstr += "  from (" + "" + Environment.NewLine;

                // The inner select has the same columns in the same order as the first block, so
                // the union lines up.
                lcSqlstr += "select  b." + loVelmera.gcDatabaseName + "firmnumber firm_number, a.settlement_id," + Environment.NewLine;

                lcSqlstr += "       b.client_code, a.source_boid, a.dp_id," + Environment.NewLine;

                lcSqlstr += "       b.client_name, a.isin, b.security_name," + Environment.NewLine;

                lcSqlstr += "       a.primary_units," + Environment.NewLine;

                lcSqlstr += "       a.trim_qty," + Environment.NewLine;

                lcSqlstr += "       primary_rate Price_Per_Unit, " + Environment.NewLine;

                lcSqlstr += "       nvl(b.client_credit, nvl(b.client_brok, 0)) client_rate," + Environment.NewLine;

                lcSqlstr += "       nvl(b.insti_brok, 0) other_rate," + Environment.NewLine;

                lcSqlstr += "       b.counter_brok counter_rate, a.transaction_type," + Environment.NewLine;

                lcSqlstr += "       a.action_taken_for_boid, c.other_entity_name action_taken_for," + Environment.NewLine;

                lcSqlstr += "       b.introducer_code, replace(b.introducer_name,chr(10),'') introducer_name,";

                lcSqlstr += "       b.teamleader_code, replace(b.teamleader_name,chr(10),'') teamleader_name,";

                // In this block, names without "-2" have CR, LF, "-1", "-2" and hyphens removed.
                // Example: "XYZ-1" gives "XYZ".
                lcSqlstr += "       case when  replace(replace(b.dealer_name,chr(10),''),chr(13),'') not like '%-2%'  ";

                lcSqlstr += "       then replace(replace(replace(replace(replace(b.dealer_name,chr(10),''),chr(13),''),'-1',''),'-2',''),'-','') else replace(replace(replace(replace(b.dealer_name,chr(10),''),chr(13),''),'-1',''),'-2','','-','') end dealer_code,";

                lcSqlstr += "       replace(replace(replace(replace(RCDOM_NAME(b.dealer_code),chr(10),''),chr(13),''),'-1',''),'-','') dealer_name," + Environment.NewLine;

                lcSqlstr += "       b.family_code relator_code, replace(replace(b.family_name,chr(10),''),chr(13),'') relator_name ," + Environment.NewLine;

                // The current dealer code follows the same "not like" rule as the dealer code in
                // this block.
                lcSqlstr += "     case when  replace(replace(b.current_dealername,chr(10),''),chr(13),'') not like '%-2%'  ";

                lcSqlstr += "       then replace(replace(replace(replace(replace(b.current_dealername,chr(10),''),chr(13),''),'-1',''),'-2',''),'-','') else replace(replace(replace(replace(b.current_dealername,chr(10),''),chr(13),''),'-1',''),'-2','','-','') end dealercurrent_code,";

                lcSqlstr += "       replace(replace(replace(replace(b.current_dealer_name,chr(10),''),chr(13),''),'-1',''),'-','') dealercurrent_name, a.action_taken_by," + Environment.NewLine;
                lcSqlstr += "       b.Tran_Type," + Environment.NewLine;

                lcSqlstr += "       a.action_taken_for, a.action_recorded_in, a.action_date, a.action_seen_on," + Environment.NewLine;

                lcSqlstr += "       a.action_seen_sequence " + Environment.NewLine;

                // Same action table and client-master subquery as the first block.
                lcSqlstr += "  from ldautosauda.AUTOSAUDA_CURRENT a, " + Environment.NewLine;

                lcSqlstr += "         (select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit,"+
                    " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;

                lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code,rm_name, team_code team_code," + Environment.NewLine;

                lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport, getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                // Same product-code split as in the first block's subquery.
                if (loVelmera.gcProductcode == "03")
                {
                    lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from invalididsyncrecords " + Environment.NewLine;
                }
                else{
                    lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                    lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                    lcSqlstr += "          from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                    lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                }
                
                // As in the first block, one of these two branches always appends the second
                // DISTINCT arm.
                if (!(tcSubstring == ",command,effective_date"))
                {
                    lcSqlstr += "     union" + Environment.NewLine + "     select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit,"+
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;
                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code, rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport,getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += "BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode,getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok  from getclientmaster_brok_gstatebal" + Environment.NewLine;
                    }
                    else
                    {
                        lcSqlstr += "               DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                        lcSqlstr += "         from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                    
                }
                else if (!(tcSubstring == "a.command,a.effective_date"))
                {
                    lcSqlstr += Environment.NewLine + " union" + Environment.NewLine + "  select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit," +
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;

                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code,rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport, getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from getclientmaster_brok_gstatebal " + Environment.NewLine;
                    }
                    else
                    {
                        lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                        lcSqlstr += "          from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                    
                }

                // Same branch table and allowed-branch list as the first block.
                lcSqlstr += "          ) b, anglenstcl.branches c, " + Environment.NewLine;

                lcSqlstr += "         (select boid " + Environment.NewLine;
                // Same zone choice for z as the first block.
                if (tnEntireZone == 1)
                {
                    lcSqlstr += "            from  branches" + Environment.NewLine;
                    lcSqlstr += "            where HO_BO = 'Y'" + Environment.NewLine;
                }
                else
                {
                    lcSqlstr += "          from  THIRDPARTYANGEL.zonewisecust_exl" + Environment.NewLine;
                    lcSqlstr += "    where remisiercd in (" + Environment.NewLine;
                    lcSqlstr += "        select institutioncode" + Environment.NewLine;
                    lcSqlstr += "          from thirdpartyangel.remisierdets" + Environment.NewLine;
                    lcSqlstr += "          where institution = 'ZON'" +
                        " and institutioncode = '" + Escapequote(loVelmera.gcBranchcode) + "')";
                }

                lcSqlstr += ") z" + Environment.NewLine;

                // Same join rules as the first block, including the digits-only client match and
                // the unquoted gcBranchcode list.
                lcSqlstr += " where a.exchange_code = b.exchange" + Environment.NewLine;

                lcSqlstr += "   and regexp_replace(b.client_code, '[^0-9]+',NULL)  = regexp_replace(a.client_code, '[^0-9]+',NULL)" + Environment.NewLine;

                lcSqlstr += "   and a.settlement_id = b.settlementid" + Environment.NewLine;

                lcSqlstr += "   and a.exchange_stock_id = b.scripcode" + Environment.NewLine;

                lcSqlstr += "   and b.firm_number = a.firm_number" + Environment.NewLine;

                lcSqlstr += "   and c.boid in (a.source_boid, a.action_taken_for_boid)" + Environment.NewLine;

                lcSqlstr += "   and a.source_boid  in (" + loVelmera.gcBranchcode + ")" + Environment.NewLine;

                lcSqlstr += "   and z.boid = c.boid" + Environment.NewLine;

                // In this block the session and flag lines end without a newline; the appended
                // fragments start with a newline, so the clauses stay separate.
                if (tnDatasessionid > 0)
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0" + Environment.NewLine;
                    lcSqlstr += " and a.datasession_id = " + tnDatasessionid + "";
                }
                else
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0";
                }

                // The same shared fragments as the first block, appended in the same order.
                lcSqlstr += lcBranchnumberfilterconso + Environment.NewLine + lcSubfilterconso + Environment.NewLine + lcSubfilter + Environment.NewLine + lctransactiontype + Environment.NewLine + lcExchange + Environment.NewLine + lcBooktype + Environment.NewLine;

                lcSqlstr += "   and nvl(b." + loVelmera.gcDatabaseName + "isactive,9) in (1,9)" + Environment.NewLine;

                lcSqlstr += "   and a.action_date between" + Environment.NewLine;

                // The same inclusive day-level date range as the first block.
                lcSqlstr += "       to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') and" + Environment.NewLine;

                lcSqlstr += "       to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')" + Environment.NewLine;

                // The same settlement, firm and branch restrictions close the second block's
                // WHERE.
                lcSqlstr += lcSettlementtype + Environment.NewLine + lcFirmnumber + Environment.NewLine + lcBranchdetail;

                lcSqlstr += "" + Environment.NewLine;
                // The second UNION ALL joins the third block.
                lcSqlstr += ")" + Environment.NewLine + "UNION ALL" + Environment.NewLine;

                // The third block repeats the second block's projection and "not like" dealer
                // rules.
                lcSqlstr += "SELECT firm_number, settlement_id, client_code, source_boid, dp_id, " + Environment.NewLine;

                lcSqlstr += "       action_taken_for_boid action_for_boid, action_taken_for action_for, client_name, isin, security_name," + Environment.NewLine;

                lcSqlstr += "       primary_units," + Environment.NewLine;

                lcSqlstr += "       trim_qty," + Environment.NewLine;

                lcSqlstr += "       Price_Per_Unit, " + Environment.NewLine;

                lcSqlstr += "       client_rate, other_rate, counter_rate, tran_type , " + Environment.NewLine;

                lcSqlstr += "       action_taken_for_boid, action_taken_for," + Environment.NewLine;

                lcSqlstr += "       introducer_code,introducer_name , teamleader_code,teamleader_name," + Environment.NewLine;

                lcSqlstr += "       case when ltrim(rtrim(dealer_name)) not like '%-%' then dealer_code else dealer_code end dealer_code" + Environment.NewLine;

                lcSqlstr += "       ,client_credit,tran_type," + Environment.NewLine;

                lcSqlstr += "       trim(dealer_name) dealer_name," + Environment.NewLine;

                lcSqlstr += "       case when ltrim(rtrim(relator_name)) not like '%-%' then relator_code else relator_code end relator_code,relator_name,case when ltrim(rtrim(dealercurrent_name)) not like '%-%' then dealercurrent_code else dealercurrent_code end dealercurrent_code,dealercurrent_name,action_taken_by," + Environment.NewLine;

                lcSqlstr += "       action_taken_for, action_recorded_in, action_date, action_seen_on," + Environment.NewLine;

                lcSqlstr += "       action_seen_sequence" + Environment.NewLine;

                lcSqlstr += "  from (" + "" + Environment.NewLine;

                // The inner select has the same column order as the other blocks.
                lcSqlstr += "select b." + loVelmera.gcDatabaseName + "firmnumber firm_number, a.settlement_id," + Environment.NewLine;

                lcSqlstr += "       b.client_code, a.source_boid, a.dp_id," + Environment.NewLine;

                lcSqlstr += "       b.client_name, a.isin, b.security_name," + Environment.NewLine;

                lcSqlstr += "       a.primary_units," + Environment.NewLine;

                lcSqlstr += "       a.trim_qty, " + Environment.NewLine;

                lcSqlstr += "       primary_rate Price_Per_Unit, " + Environment.NewLine;

                lcSqlstr += "       nvl(b.client_credit, nvl(b.client_brok, 0)) client_rate," + Environment.NewLine;

                lcSqlstr += "       nvl(b.insti_brok, 0) other_rate," + Environment.NewLine;

                lcSqlstr += "       b.counter_brok counter_rate, a.transaction_type," + Environment.NewLine;

                lcSqlstr += "       a.action_taken_for_boid, c.other_entity_name action_taken_for," + Environment.NewLine;

                lcSqlstr += "       b.introducer_code, replace(b.introducer_name,chr(10),'') introducer_name,";

                lcSqlstr += "       b.teamleader_code, replace(b.teamleader_name,chr(10),'') teamleader_name,";

                lcSqlstr += "       case when  replace(replace(b.dealer_name,chr(10),''),chr(13),'') not like '%-2%'  ";

                lcSqlstr += "       then replace(replace(replace(replace(replace(b.dealer_name,chr(10),''),chr(13),''),'-1',''),'-2',''),'-','') else replace(replace(replace(replace(b.dealer_name,chr(10),''),chr(13),''),'-1',''),'-2','','-','') end dealer_code,";

                lcSqlstr += "       replace(replace(replace(replace(RCDOM_NAME(b.dealer_code),chr(10),''),chr(13),''),'-1',''),'-','') dealer_name," + Environment.NewLine;

                lcSqlstr += "       b.family_code relator_code, replace(replace(b.family_name,chr(10),''),chr(13),'') relator_name ," + Environment.NewLine;

                lcSqlstr += "      case when  replace(replace(b.current_dealername,chr(10),''),chr(13),'') not like '%-2%'  ";

                lcSqlstr += "       then replace(replace(replace(replace(replace(b.current_dealername,chr(10),''),chr(13),''),'-1',''),'-2',''),'-','') else replace(replace(replace(replace(b.current_dealername,chr(10),''),chr(13),''),'-1',''),'-2','','-','') end dealercurrent_code,";

                lcSqlstr += "       replace(replace(replace(replace(b.current_dealer_name,chr(10),''),chr(13),''),'-1',''),'-','') dealercurrent_name, a.action_taken_by," + Environment.NewLine;

                lcSqlstr += "       b.Tran_Type," + Environment.NewLine;

                lcSqlstr += "       a.action_taken_for, a.action_recorded_in, a.action_date, a.action_seen_on," + Environment.NewLine;

                lcSqlstr += "       a.action_seen_sequence " + Environment.NewLine;

                // Same action table and client-master subquery as the other blocks.
                lcSqlstr += "  from ldautosauda.AUTOSAUDA_CURRENT a, " + Environment.NewLine;

                lcSqlstr += "         (select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit," +
                    " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;

                lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code, rm_name, team_code team_code," + Environment.NewLine;

                lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport,getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                // Same product-code split as in the other blocks.
                if (loVelmera.gcProductcode == "03")
                {
                    lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from invalididsyncrecords" + Environment.NewLine;
                }
                else
                {
                    lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                    lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                    lcSqlstr += "          from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                    lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                }
                
                // As before, one branch always appends the second DISTINCT arm.
                if (!(tcSubstring == ",command,effective_date"))
                {
                    lcSqlstr += "     union" + Environment.NewLine + "    select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit," +
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;
                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code, rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport,getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += "BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode,getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok from getclientmaster_brok_gstatebal" + Environment.NewLine;
                    }
                    else
                    {
                        lcSqlstr += "               DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;

                        lcSqlstr += "         from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                }
                else if (!(tcSubstring == "a.command,a.effective_date"))
                {
                    lcSqlstr += Environment.NewLine + " union" + Environment.NewLine + "  select distinct firmnumber, firmname, clientcode, client_name, security_code scripcode, " + tcSubstring + " Client_Credit," +
                        " Client_Brok, Insti_Brok, counter_brok,Tran_Type," + loVelmera.gcDatabaseName + "FIRM_NUMBER, case when client_name like '%-1' then 1 else 2 end scripstatus," + Environment.NewLine;

                    lcSqlstr += "                 security_name, share_type, book_type, exchange, rm_code, region_code, rm_name, team_code team_code," + Environment.NewLine;

                    lcSqlstr += "                 region_name, family_code, family_name, dealer_code, invalididsyncexport, getRCDOM_NAME(dealer_code) dealer_Name, current_dealer_code, invalididsyncrecords," + Environment.NewLine;
                    
                    if (loVelmera.gcProductcode == "03")
                    {
                        lcSqlstr += " BranchID DomBranch,subfamilycode,subfamilyname,subresearchvendorname,subresearchvendorcode, getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, '' dom_rcbrok  from getclientmaster_brok_gstatebal" + Environment.NewLine;
                    }
                    else
                    {
                        lcSqlstr += "                DomBranch,'' as subfamilycode,'' as subfamilyname,'' as subresearchvendorname,'' as subresearchvendorcode," + Environment.NewLine;
                        lcSqlstr += "                getRCDOM_NAME(current_dealer_code) current_dealer_name, fnGetFieldNameForCode(current_dealer_code) current_dealerName, teamleader_code, teamleader_name,introducer_code,introducer_name, DOM_RC_BROK dom_rcbrok" + Environment.NewLine;
                        lcSqlstr += "          from getclientmaster_brok_gstatebal b" + Environment.NewLine;
                        lcSqlstr += " where firmnumber in (" + loVelmera.gcFirmnumber + "," + loVelmera.gcFirmnumber.Substring(1) + ")" + lcSubfilter + Environment.NewLine;
                    }
                    
                }
                // Same branch table and allowed-branch list as the other blocks.
                lcSqlstr += "          ) b, anglenstcl.branches c, " + Environment.NewLine;

                lcSqlstr += "         (select boid " + Environment.NewLine;
                // Same zone choice for z as the other blocks.
                if (tnEntireZone == 1)
                {
                    lcSqlstr += "            from  branches" + Environment.NewLine;
                    lcSqlstr += "            where HO_BO = 'Y'" + Environment.NewLine;
                }
                else
                {
                    lcSqlstr += "          from  THIRDPARTYANGEL.zonewisecust_exl" + Environment.NewLine;
                    lcSqlstr += "    where remisiercd in (" + Environment.NewLine;
                    lcSqlstr += "        select institutioncode" + Environment.NewLine;
                    lcSqlstr += "          from thirdpartyangel.remisierdets" + Environment.NewLine;
                    lcSqlstr += "          where institution = 'ZON'" +
                        " and institutioncode = '" + Escapequote(loVelmera.gcBranchcode) + "')";
                }

                lcSqlstr += ") z" + Environment.NewLine;

                // Same join rules as the other blocks.
                lcSqlstr += " where a.exchange_code = b.exchange" + Environment.NewLine;

                lcSqlstr += "   and regexp_replace(b.client_code, '[^0-9]+',NULL)  = regexp_replace(a.client_code, '[^0-9]+',NULL)" + Environment.NewLine;

                lcSqlstr += "   and a.settlement_id = b.settlementid" + Environment.NewLine;

                lcSqlstr += "   and a.exchange_stock_id = b.scripcode" + Environment.NewLine;

                lcSqlstr += "   and b.firm_number = a.firm_number" + Environment.NewLine;

                lcSqlstr += "   and c.boid in (a.source_boid, a.action_taken_for_boid)" + Environment.NewLine;

                lcSqlstr += "   and a.source_boid  in (" + loVelmera.gcBranchcode + ")" + Environment.NewLine;

                lcSqlstr += "   and z.boid = c.boid" + Environment.NewLine;

                // Same session and invalid-settlement rule as the other blocks.
                if (tnDatasessionid > 0)
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0" + Environment.NewLine;
                    lcSqlstr += " and a.datasession_id = " + tnDatasessionid + "";
                }
                else
                {
                    lcSqlstr += "   and a.invalid_settlement_flag = 0";
                }

                // The same shared fragments once more, appended in the same order.
                lcSqlstr += lcBranchnumberfilterconso + Environment.NewLine + lcSubfilterconso + Environment.NewLine + lcSubfilter + Environment.NewLine + lctransactiontype + Environment.NewLine + lcExchange + Environment.NewLine + lcBooktype + Environment.NewLine;

                lcSqlstr += "   and nvl(b." + loVelmera.gcDatabaseName + "isactive,9) in (1,9)" + Environment.NewLine;

                lcSqlstr += "   and a.action_date between" + Environment.NewLine;

                // The same inclusive day-level date range as the other blocks.
                lcSqlstr += "       to_date('" + tdStartdate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy') and" + Environment.NewLine;

                lcSqlstr += "       to_date('" + tdEnddate.ToString("dd-MMM-yyyy") + "', 'dd-mon-yyyy')" + Environment.NewLine;

                // The last block ends with the same settlement, firm and branch restrictions.
                lcSqlstr += lcSettlementtype + Environment.NewLine + lcFirmnumber + Environment.NewLine + lcBranchdetail;

                // Only this last block closes as alias a; the name filter below is written after
                // it.
                lcSqlstr += ") a " + Environment.NewLine;

                // Excludes rows whose dom_client_name matches the suspense pattern.
                lcSqlstr += " where nvl(dom_client_name,'') not like '%Suspense Angle%'" + Environment.NewLine;

                // The ORDER BY comes after the whole UNION ALL chain, so it sorts all rows by
                // firm_number, settlement_id, client_code, then dp_id.
                lcSqlstr += " order by 1,2, 3, 5";

                // The adapter is kept on loVelmera, so it outlives this call; Boundadapter
                // receives the SQL, the firm-filter parameters and the shared connection.
                loVelmera.moDataadapter = Boundadapter(lcSqlstr, loParameters, loVelmera.gcConn);
                // DataAdapter.Fill leaves an already open connection open, so on success gcConn is
                // still open for the caller.
                int nRowcountret = loVelmera.moDataadapter.Fill(ldt);

                // A query that matches nothing returns an empty table, not null; null means
                // failure.
                return ldt;
            }
            catch (Exception ex)
            {
                // Stays 0 when the stack trace has no ":line N" text, for example when no debug
                // symbols are deployed.
                int lnError = 0;

                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, @":line\s\d+$"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s\d+$").Index > 0)
                        lnError = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.StackTrace, @":line\s(\d+)").Groups[1].Value);
                }

                // Replaces any earlier message rather than appending to it, and names the current
                // method through reflection.
                loVelmera.gcErrormessage = "Error Message: " + ex.Message + Environment.NewLine + "at " + System.Reflection.MethodBase.GetCurrentMethod().Name + ".line: " + lnError;
                // Closing here means the next call fails its open check until the caller reopens
                // gcConn.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open) {
                    loVelmera.gcConn.Close();
                }

                // Logs under a fixed source label with the stack trace, the message, the firm
                // number, the user id joined to the login IP, and the SQL text built up to the
                // failure.
                loVelmera.WriteToErrorLog("AccLite SideBar", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstr);
                // Every failure path returns null; the detail is in gcErrormessage and in the
                // error log.
                return null;
            }

        }
    }
}
