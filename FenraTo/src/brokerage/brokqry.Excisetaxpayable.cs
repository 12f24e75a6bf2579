/*
 * Builds an Oracle GROUP BY query that totals month_amt, excise duty, tax and brokerage charge per
 * client and hierarchy row over a date range, runs it and returns the rows as a DataTable. The one
 * method in this part of brokqry reads all its connection, branch and filter state from the passed
 * Velmera.ldclasslibrary object. It first checks that the shared connection is open and that the
 * process bitness is allowed. It then builds the branch-list strings, picks one of two views by
 * tnAngleselection, binds the exchange and firm parameters, and fills the table. Any failure
 * records gcErrormessage and yields null.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;

namespace brokerage
{
    public partial class brokqry
    {
        /// <summary>
        /// Returns null in three cases: the connection is not open, a 32-bit process is running on
        /// a 64-bit OS, or any exception is thrown. In each case the reason is in
        /// loVelmera.gcErrormessage. The caller must open loVelmera.gcConn before calling. On
        /// success the connection is left open. On the bitness failure and in the catch it is
        /// closed, so the caller must reopen it before the next query.
        /// </summary>
        public DataTable Excisetaxpayable(int tnEntireexchange, string tcExchangecode, DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcMainstring, string tcSubstring, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, int tnEntirebranch, string tcBranchfilter, string tcFirmFilter, Velmera.ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch block can pass the query text, built up to the
            // point of failure, to WriteToErrorLog.
            string lcLnqry = string.Empty;

            try
            {
                // This path appends to gcErrormessage with +=, while the other failure paths
                // overwrite it. Nothing is closed here because the connection is already not open.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage += "oconnection is not open.., ";
                    return null;
                }
                // On a 32-bit OS this check is skipped. On a 64-bit OS only a 64-bit process may
                // continue.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = "Operation is not valid due to the current state of the object.., ";
                        // Closes the open connection before returning null, so the next call fails
                        // the open-state check until the caller reopens it.
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }
                // These five strings are built in parallel, one entry per branch, each in its own
                // SQL shape. Only tcBranch is placed into the query text below.
                string tcBranch = string.Empty;
                string lcBranchlocked = string.Empty;
                string tcLockedbranches = string.Empty;
                string lcSubbranch = string.Empty;
                string lcCentralcond = string.Empty;
                string lcExchangecond = string.Empty;
                DataTable lotable = new DataTable();
                // Built only when a sub-head office filter flag is set. It starts empty and stays
                // empty otherwise.
                string lcFiltercond = string.Empty;
                // The branch strings are filled only inside this check; when it fails, all of them
                // stay empty. An empty gcBranchid makes Substring throw, and a null one throws
                // too; either lands in the catch and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "0c31c6dae01f4304aa26ff30174bb82c")
                {
                    // The branch id equal to this literal skips all branch fragments, so its query
                    // carries no branch text.
                    if (loVelmera.gcBranchid != "90f336ebf2dc45948f844f86cfe4882d")
                    {
                        // gnSubho equal to 1 lists every entry of gaSubbranchho. Any other value
                        // uses the single gcBranchcode in the else branch.
                        if (loVelmera.gnSubho == 1)
                        {
                            int i;
                            // Every string is seeded with the same message text, so the branch
                            // items are appended after it rather than at the start.
                            tcBranch = "Invalid SubHO Configuration , ";
                            lcBranchlocked = "Invalid SubHO Configuration , ";
                            tcLockedbranches = "Invalid SubHO Configuration , ";
                            lcSubbranch = "Invalid SubHO Configuration , ";
                            lcCentralcond = "Invalid SubHO Configuration , ";
                            // Walks gaSubbranchho from index 0. A null element makes Trim in the
                            // lookahead throw, which ends in the catch.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                tcBranch = tcBranch + "\t'" + loVelmera.gaSubbranchho[i] + "'";
                                // Both wrapped forms open a function call with "(" and do not
                                // close it. Each item is appended exactly as the array holds it.
                                lcBranchlocked = lcBranchlocked + "\tupper_string('" + loVelmera.gaSubbranchho[i] + "'";
                                tcLockedbranches = tcLockedbranches + "\tlower_string('" + loVelmera.gaSubbranchho[i] + "'";
                                lcSubbranch = lcSubbranch + "\t'" + loVelmera.gaSubbranchho[i] + "'";
                                lcCentralcond = lcCentralcond + "\tupper_string(division_code)='" + loVelmera.gaSubbranchho[i] + "'";
                                // Adds a separator only when another element follows, so the last
                                // element gets none. Trace for {"A","B",""}: i=0 appends \t'A',
                                // sees "B" and adds ","; i=1 appends \t'B', sees "" and adds " ,"
                                // then breaks. tcBranch ends as seed + \t'A',\t'B' , and the blank
                                // entry is never appended.
                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)
                                    {
                                        tcBranch += ",";
                                        lcBranchlocked += ",";
                                        tcLockedbranches += ",";
                                        lcSubbranch += ",";
                                        lcCentralcond += ",";
                                    }
                                    else
                                    {
                                        tcBranch += " ,";
                                        lcBranchlocked += " ,";
                                        tcLockedbranches += " ,";
                                        lcSubbranch += " ,";
                                        lcCentralcond += " ,";
                                        // The first blank entry ends the list; any non-blank
                                        // entries after it are ignored.
                                        break;
                                    }
                                }
                            }
                            // Enters when any of the eight filter flags is 1. The else-if chain
                            // below then uses only the first set flag, in this order: family,
                            // sub-family, dealer, current dealer, cross dealer, team leader,
                            // introducer, relationship manager. This order differs from the order
                            // of the flags in this condition.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                // The condition list opens with a single quote before the first
                                // \t-prefixed item.
                                lcFiltercond += "'";
                                // Uses gaSubbranchcode, not gaSubbranchho. It follows the same
                                // lookahead rule: a comma between items, and " ," followed by a
                                // stop at the first blank entry.
                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tfamily_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tsub_family_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tdealer_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tcur_dealer_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer form matches a code in either
                                        // dealer_code or cross_dealer_code. It uses an
                                        // unparenthesised "or" inside the item.
                                        lcFiltercond = lcFiltercond + "\tdealer_code='" + loVelmera.gaSubbranchcode[i] + "' or cross_dealer_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tteam_leader='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcFiltercond = lcFiltercond + "\tintroducer_code='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    else
                                    {
                                        // This branch is reached only when none of the seven flags
                                        // above is 1. Given the outer condition, that means
                                        // gnRelationshipfilter is 1.
                                        lcFiltercond = lcFiltercond + "\trelationship_mgr='" + loVelmera.gaSubbranchcode[i] + "'";
                                    }
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)
                                        {
                                            lcFiltercond += ",";
                                        }
                                        else
                                        {
                                            lcFiltercond += " ,";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A single-branch version of the same five fragments. It has no seed
                            // text and no trailing separator.
                            tcBranch = "\t'" + loVelmera.gcBranchcode + "'";
                            lcBranchlocked = "\tupper_string('" + loVelmera.gcBranchcode + "'";
                            tcLockedbranches = "\tlower_string('" + loVelmera.gcBranchcode + "'";
                            lcSubbranch = "\t'" + loVelmera.gcBranchcode + "'";
                            lcCentralcond = "\tupper_string(division_code)='" + loVelmera.gcBranchcode + "'";
                        }
                    }
                }
                // Uses the same IsNullOrWhiteSpace test as the parameter binding below. This keeps
                // the :exchange_code placeholder and its bound value present together or absent
                // together.
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    lcExchangecond = "and exchange_code=:exchange_code ";
                }
                // A value of 1 reads broketllr_v17 filtered on entry_date. Any other value reads
                // brokmonperf_v17 filtered on month_end_date. Both select the same columns and
                // sums.
                if (tnAngleselection == 1)
                {
                    // Each decode(x,null,label,x) replaces a null with a fixed label: 'COP',
                    // 'ZZZZ', 'DELETED' or 'Not Specified'. Each expression is repeated exactly in
                    // the GROUP BY, so null rows collapse into one group under that label.
                    lcLnqry += "select decode(exchange_code,null,'COP',exchange_code) as exchange_code,decode(region,null,'ZZZZ',region) as region";
                    lcLnqry += ",decode(branch_code,null,'ZZZZ',branch_code) as branch_code,decode(concern_broker,null,'ZZZZ',concern_broker) as concern_broker";
                    lcLnqry += ",decode(party_code,null,'DELETED',party_code) as party_code,decode(name_of_party,null,'DELETED',name_of_party) as name_of_party";
                    lcLnqry += ",decode(party_class,null,'Not Specified',party_class) as party_class,decode(party_state,null,'Not Specified',party_state) as party_state";
                    lcLnqry += ",decode(party_pan,null,'DELETED',party_pan) as party_pan,decode(party_gstin,null,'DELETED',party_gstin) as party_gstin";
                    lcLnqry += ",decode(dealer_code,null,'DELETED',dealer_code) as dealer_code,decode(name_of_dealer,null,'DELETED',name_of_dealer) as name_of_dealer";
                    lcLnqry += ",decode(sub_broker_help,null,'DELETED',sub_broker_help) as sub_broker_help,a5.dear_name sub_broker_name";
                    lcLnqry += ",decode(remiser_code,null,'DELETED',remiser_code) as remiser_code,decode(remiser_name,null,'DELETED',remiser_name) as remiser_name";
                    lcLnqry += ",nvl(remiser_export_type,'Not Specified') remiser_export_type,decode(broker_tag,null,'Not Specified',broker_tag) as broker_tag";
                    lcLnqry += ",decode(introducer_code,null,'DELETED',introducer_code) as introducer_code,decode(introducer_name,null,'DELETED',introducer_name) as introducer_name";
                    lcLnqry += ",decode(state_code,null,'DELETED',state_code) as state_code,decode(state_name,null,'DELETED',state_name) as state_name,decode(introducer_state_code,null,'DELETED',introducer_state_code) as introducer_state_code,decode(introducer_state_name,null,'DELETED',introducer_state_name) as introducer_state_name";
                    lcLnqry += ",decode(team_leader,null,'DELETED',team_leader) as team_leader,decode(tl_name,null,'DELETED',tl_name) as tl_name";
                    lcLnqry += ",decode(relationship_mgr,null,'DELETED',relationship_mgr) as relationship_mgr,decode(rm_name,null,'DELETED',rm_name) as rm_name";
                    lcLnqry += ",decode(cur_dealer_code,null,'DELETED',cur_dealer_code) as cur_dealer_code,decode(cur_dealer_name,null,'DELETED',cur_dealer_name) as cur_dealer_name";
                    lcLnqry += ",decode(channel_code,null,'DELETED',channel_code) as channel_code,decode(channel_name,null,'DELETED',channel_name) as channel_name";
                    lcLnqry += ",decode(cross_dealer_code,null,'DELETED',cross_dealer_code) as cross_dealer_code,decode(cross_dealer_name,null,'DELETED',cross_dealer_name) as cross_dealer_name";
                    lcLnqry += ",decode(location_name,null,'DELETED',location_name) as location_name,decode(sub_broker_city,null,'DELETED',sub_broker_city) as sub_broker_city";
                    lcLnqry += ",decode(sub_broker_region,null,'DELETED',sub_broker_region) as sub_broker_region,decode(fhead_code,null,'DELETED',fhead_code) as fhead_code";
                    lcLnqry += ",decode(fhead_name,null,'DELETED',fhead_name) as fhead_name,all_family_code";
                    lcLnqry += ",decode(family_code,null,'DELETED',family_code) as family_code,decode(family_name,null,'DELETED',family_name) as family_name";
                    lcLnqry += ",decode(sub_family_code,null,'DELETED',sub_family_code) as sub_family_code,decode(sub_family_name,null,'DELETED',sub_family_name) as sub_family_name";
                    lcLnqry += ",emp_code,emp_name,tag_no,job_type,grp,emp_designation,emp_dept,emp_type ";
                    // These four aliases (pit_amount, excise_duty_tax, Amount, commissionamount)
                    // are the column names the returned DataTable carries. They are summed over
                    // every row in the group.
                    lcLnqry += ",sum(month_amt) pit_amount,sum(month_exciseduty_tax) excise_duty_tax,sum(month_tax_amount) Amount,sum(month_brk_charge) commissionamount ";
                    lcLnqry += "from broketllr_v17 a ";
                    // The dates are embedded as text literals in dd/MMM/yyyy form, with the month
                    // abbreviation taken from the current culture. trunc removes the time of day
                    // from entry_date, so both bounds cover whole days inclusively.
                    lcLnqry = lcLnqry + "where trunc(a.entry_date)>='" + tdStartdate.ToString("dd/MMM/yyyy") + "' ";
                    lcLnqry = lcLnqry + "and trunc(a.entry_date)<='" + tdEnddate.ToString("dd/MMM/yyyy") + "' ";
                    // Empty when no exchange code was given. Otherwise it adds an "and" clause
                    // after the date range.
                    lcLnqry += lcExchangecond;
                    // Appended as built above. It is empty unless the branch check passed.
                    lcLnqry += tcBranch;
                    // The :firm_number placeholder is always present, so the firm_number parameter
                    // is always bound below.
                    lcLnqry = lcLnqry + " and exchangemaster.firm_number=:firm_number";
                    // The GROUP BY has to repeat every non-aggregate select expression. Adding or
                    // changing a column above needs the same change here.
                    lcLnqry += " group by decode(exchange_code,null,'COP',exchange_code),decode(concern_broker,null,'ZZZZ',concern_broker)";
                    lcLnqry += ",decode(region,null,'ZZZZ',region),decode(branch_code,null,'ZZZZ',branch_code),decode(party_code,null,'DELETED',party_code)";
                    lcLnqry += ",decode(name_of_party,null,'DELETED',name_of_party),decode(party_class,null,'Not Specified',party_class),decode(party_state,null,'Not Specified',party_state),decode(party_pan,null,'DELETED',party_pan)";
                    lcLnqry += ",decode(party_gstin,null,'DELETED',party_gstin),decode(dealer_code,null,'DELETED',dealer_code),decode(name_of_dealer,null,'DELETED',name_of_dealer)";
                    lcLnqry += ",decode(sub_broker_help,null,'DELETED',sub_broker_help),a5.dear_name";
                    lcLnqry += ",decode(remiser_code,null,'DELETED',remiser_code),decode(remiser_name,null,'DELETED',remiser_name),nvl(remiser_export_type,'Not Specified')";
                    lcLnqry += ",decode(broker_tag,null,'Not Specified',broker_tag),decode(introducer_code,null,'DELETED',introducer_code),decode(introducer_name,null,'DELETED',introducer_name)";
                    lcLnqry += ",state_code,state_name,decode(introducer_state_code,null,'DELETED',introducer_state_code)";
                    lcLnqry += ",decode(introducer_state_name,null,'DELETED',introducer_state_name),decode(team_leader,null,'DELETED',team_leader),decode(tl_name,null,'DELETED',tl_name)";
                    lcLnqry += ",decode(relationship_mgr,null,'DELETED',relationship_mgr),decode(rm_name,null,'DELETED',rm_name),decode(cur_dealer_code,null,'DELETED',cur_dealer_code)";
                    lcLnqry += ",decode(cur_dealer_name,null,'DELETED',cur_dealer_name),decode(channel_code,null,'DELETED',channel_code),decode(channel_name,null,'DELETED',channel_name)";
                    lcLnqry += ",decode(cross_dealer_code,null,'DELETED',cross_dealer_code),decode(cross_dealer_name,null,'DELETED',cross_dealer_name),decode(location_name,null,'DELETED',location_name)";
                    lcLnqry += ",decode(sub_broker_city,null,'DELETED',sub_broker_city),decode(sub_broker_region,null,'DELETED',sub_broker_region),decode(fhead_code,null,'DELETED',fhead_code)";
                    lcLnqry += ",decode(fhead_name,null,'DELETED',fhead_name),all_family_code";
                    lcLnqry += ",decode(family_code,null,'DELETED',family_code),decode(family_name,null,'DELETED',family_name),decode(sub_family_code,null,'DELETED',sub_family_code)";
                    lcLnqry += ",decode(sub_family_name,null,'DELETED',sub_family_name),emp_code,emp_name,tag_no,job_type,grp,emp_designation,emp_dept,emp_type";
                    // Rows come back in ascending order of the month_amt total.
                    lcLnqry += " order by sum(month_amt)";
                }
                else
                {
                    // Unlike the first branch, exchange_code is selected raw, so null exchange
                    // codes stay null instead of becoming 'COP'.
                    lcLnqry += "select a.exchange_code as exchange_code,decode(region,null,'ZZZZ',region) as region";
                    lcLnqry += ",decode(branch_code,null,'ZZZZ',branch_code) as branch_code,decode(concern_broker,null,'ZZZZ',concern_broker) as concern_broker";
                    lcLnqry += ",decode(party_code,null,'DELETED',party_code) as party_code,decode(name_of_party,null,'DELETED',name_of_party) as name_of_party";
                    lcLnqry += ",decode(party_class,null,'Not Specified',party_class) as party_class,decode(party_state,null,'Not Specified',party_state) as party_state";
                    lcLnqry += ",decode(party_pan,null,'DELETED',party_pan) as party_pan,decode(party_gstin,null,'DELETED',party_gstin) as party_gstin";
                    lcLnqry += ",decode(dealer_code,null,'DELETED',dealer_code) as dealer_code,decode(name_of_dealer,null,'DELETED',name_of_dealer) as name_of_dealer";
                    lcLnqry += ",decode(sub_broker_help,null,'DELETED',sub_broker_help) as sub_broker_help,a5.dear_name sub_broker_name";
                    lcLnqry += ",decode(remiser_code,null,'DELETED',remiser_code) as remiser_code,decode(remiser_name,null,'DELETED',remiser_name) as remiser_name";
                    lcLnqry += ",nvl(remiser_export_type,'Not Specified') remiser_export_type,decode(broker_tag,null,'Not Specified',broker_tag) as broker_tag";
                    lcLnqry += ",decode(introducer_code,null,'DELETED',introducer_code) as introducer_code,decode(introducer_name,null,'DELETED',introducer_name) as introducer_name";
                    lcLnqry += ",decode(state_code,null,'DELETED',state_code) as state_code,decode(state_name,null,'DELETED',state_name) as state_name,decode(introducer_state_code,null,'DELETED',introducer_state_code) as introducer_state_code,decode(introducer_state_name,null,'DELETED',introducer_state_name) as introducer_state_name";
                    lcLnqry += ",decode(team_leader,null,'DELETED',team_leader) as team_leader,decode(tl_name,null,'DELETED',tl_name) as tl_name";
                    lcLnqry += ",decode(relationship_mgr,null,'DELETED',relationship_mgr) as relationship_mgr,decode(rm_name,null,'DELETED',rm_name) as rm_name";
                    lcLnqry += ",decode(cur_dealer_code,null,'DELETED',cur_dealer_code) as cur_dealer_code,decode(cur_dealer_name,null,'DELETED',cur_dealer_name) as cur_dealer_name";
                    lcLnqry += ",decode(channel_code,null,'DELETED',channel_code) as channel_code,decode(channel_name,null,'DELETED',channel_name) as channel_name";
                    lcLnqry += ",decode(cross_dealer_code,null,'DELETED',cross_dealer_code) as cross_dealer_code,decode(cross_dealer_name,null,'DELETED',cross_dealer_name) as cross_dealer_name";
                    lcLnqry += ",decode(location_name,null,'DELETED',location_name) as location_name,decode(sub_broker_city,null,'DELETED',sub_broker_city) as sub_broker_city";
                    lcLnqry += ",decode(sub_broker_region,null,'DELETED',sub_broker_region) as sub_broker_region,decode(fhead_code,null,'DELETED',fhead_code) as fhead_code";
                    lcLnqry += ",decode(fhead_name,null,'DELETED',fhead_name) as fhead_name,all_family_code";
                    lcLnqry += ",decode(family_code,null,'DELETED',family_code) as family_code,decode(family_name,null,'DELETED',family_name) as family_name";
                    lcLnqry += ",decode(sub_family_code,null,'DELETED',sub_family_code) as sub_family_code,decode(sub_family_name,null,'DELETED',sub_family_name) as sub_family_name";
                    lcLnqry += ",emp_code,emp_name,tag_no,job_type,grp,emp_designation,emp_dept,emp_type ";
                    lcLnqry += ",sum(month_amt) pit_amount,sum(month_exciseduty_tax) excise_duty_tax,sum(month_tax_amount) Amount,sum(month_brk_charge) commissionamount ";
                    lcLnqry += "from brokmonperf_v17 a ";
                    // Filters on month_end_date instead of entry_date. The same inclusive
                    // whole-day rule applies.
                    lcLnqry = lcLnqry + "where trunc(month_end_date)>='" + tdStartdate.ToString("dd/MMM/yyyy") + "' ";
                    lcLnqry = lcLnqry + "and trunc(month_end_date)<='" + tdEnddate.ToString("dd/MMM/yyyy") + "' ";
                    lcLnqry += lcExchangecond;
                    lcLnqry += tcBranch;
                    lcLnqry = lcLnqry + " and exchangemaster.firm_number=:firm_number";
                    // Groups on the raw a.exchange_code to match the select list of this branch.
                    lcLnqry += " group by a.exchange_code,decode(region,null,'ZZZZ',region)";
                    lcLnqry += ",decode(branch_code,null,'ZZZZ',branch_code),decode(concern_broker,null,'ZZZZ',concern_broker),decode(party_code,null,'DELETED',party_code),decode(name_of_party,null,'DELETED',name_of_party)";
                    lcLnqry += ",decode(party_class,null,'Not Specified',party_class),decode(party_state,null,'Not Specified',party_state)";
                    lcLnqry += ",decode(party_pan,null,'DELETED',party_pan),decode(party_gstin,null,'DELETED',party_gstin),decode(dealer_code,null,'DELETED',dealer_code),decode(name_of_dealer,null,'DELETED',name_of_dealer),decode(sub_broker_help,null,'DELETED',sub_broker_help)";
                    lcLnqry += ",a5.dear_name,decode(remiser_code,null,'DELETED',remiser_code),decode(remiser_name,null,'DELETED',remiser_name)";
                    lcLnqry += ",nvl(remiser_export_type,'Not Specified'),decode(broker_tag,null,'Not Specified',broker_tag),decode(introducer_code,null,'DELETED',introducer_code)";
                    lcLnqry += ",decode(introducer_name,null,'DELETED',introducer_name),decode(state_code,null,'DELETED',state_code),decode(state_name,null,'DELETED',state_name)";
                    lcLnqry += ",decode(introducer_state_code,null,'DELETED',introducer_state_code),decode(introducer_state_name,null,'DELETED',introducer_state_name)";
                    lcLnqry += ",decode(team_leader,null,'DELETED',team_leader),decode(tl_name,null,'DELETED',tl_name)";
                    lcLnqry += ",decode(relationship_mgr,null,'DELETED',relationship_mgr),decode(rm_name,null,'DELETED',rm_name),decode(cur_dealer_code,null,'DELETED',cur_dealer_code)";
                    lcLnqry += ",decode(cur_dealer_name,null,'DELETED',cur_dealer_name),decode(channel_code,null,'DELETED',channel_code),decode(channel_name,null,'DELETED',channel_name)";
                    lcLnqry += ",decode(cross_dealer_code,null,'DELETED',cross_dealer_code),decode(cross_dealer_name,null,'DELETED',cross_dealer_name),decode(location_name,null,'DELETED',location_name)";
                    lcLnqry += ",decode(sub_broker_city,null,'DELETED',sub_broker_city),decode(sub_broker_region,null,'DELETED',sub_broker_region),decode(fhead_code,null,'DELETED',fhead_code)";
                    lcLnqry += ",decode(fhead_name,null,'DELETED',fhead_name),all_family_code";
                    lcLnqry += ",decode(family_code,null,'DELETED',family_code),decode(family_name,null,'DELETED',family_name),decode(sub_family_code,null,'DELETED',sub_family_code)";
                    lcLnqry += ",decode(sub_family_name,null,'DELETED',sub_family_name),emp_code,emp_name,tag_no,job_type,grp,emp_designation,emp_dept,emp_type";
                    lcLnqry += " order by sum(month_amt)";
                }
                // Runs on the shared connection held by loVelmera; no transaction is set.
                OracleCommand loCommand = new OracleCommand(lcLnqry, loVelmera.gcConn);
                // Parameters are matched to the :placeholders by name, so the order of the Add
                // calls does not matter even when exchange_code is absent.
                loCommand.BindByName = true;
                if (!string.IsNullOrWhiteSpace(tcExchangecode))
                {
                    // Single quotes in the exchange code are turned into "/" before the value is
                    // bound.
                    loCommand.Parameters.Add("exchange_code", tcExchangecode.Replace("'", "/"));
                }
                // Bound on every call from loVelmera.gcFirmnumber.
                loCommand.Parameters.Add("firm_number", loVelmera.gcFirmnumber);
                // The adapter is stored on loVelmera and replaces any earlier adapter held there.
                loVelmera.moDataadapter = new OracleDataAdapter(loCommand);
                // The connection is already open, so Fill uses it and leaves it open as it found
                // it.
                loVelmera.moDataadapter.Fill(lotable);
                // A query that matches nothing returns an empty table, not null. Null always means
                // failure.
                return lotable;
            }
            catch (Exception ex)
            {
                // Stays 0 when the stack trace carries no "at line" marker.
                int lnLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, "at line +(\\d+)"))
                {
                    // A match at index 0 is ignored; only a marker found later in the trace is
                    // used.
                    if (Regex.Match(ex.StackTrace, "at line +(\\d+)").Index > 0)
                    {
                        lnLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf("at line", 0) + 6));
                    }
                }
                // Overwrites any earlier message with the exception text, the name of the current
                // method taken by reflection, and the line number found above.
                loVelmera.gcErrormessage = "Api excuting failed Error in->API-QRY--" + ex.Message + Environment.NewLine + "NameSpace->" + MethodBase.GetCurrentMethod().Name + ", line no is " + lnLineno;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    // Closing here means the caller must reopen gcConn before the next query.
                    loVelmera.gcConn.Close();
                }
                // Logs the stack trace, the message, the firm number, the user id joined directly
                // to the login IP address, and the query text as built up to the failure.
                loVelmera.WriteToErrorLog("", ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcLnqry);
                // Null is the only failure signal; the caller should read gcErrormessage for the
                // reason.
                return null;
            }
        }
    }
}
