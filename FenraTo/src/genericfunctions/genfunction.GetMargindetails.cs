/*
 * Produces the margin report rows for a date range by assembling one long Oracle SQL statement
 * from fixed ldmessages fragments and filling a DataTable from it through an OracleDataAdapter.
 * Into that text it splices the session's firm number, the start and end dates formatted with
 * lcDateformat, and a quoted location list built from the branch settings. The ldclasslibrary
 * argument carries all shared state: the connection gcConn, branch id and codes, firm number, user
 * id and login address, and it also receives the adapter and the status or error text. The caller
 * must open gcConn first, and every path that finds it open closes it before returning. Any
 * exception is caught, formatted with the method name and a line number taken from the stack
 * trace, logged through WriteToErrorLog with the SQL built so far, and reported as a null result.
 */
using System;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Data.SqlClient;
using Velmera;

namespace genericfunctions
{
    public partial class genfunction
    {

        /// <summary>
        /// Builds the margin report SQL for tdStartdate to tdEnddate, scoped by the session's
        /// branch settings and firm number, and fills a DataTable from it. Returns the table on
        /// success, or null when the connection is not open, on a 32-bit process under a 64-bit OS,
        /// or on any exception. Status and error text are always left in loVelmera.gcErrormessage.
        /// </summary>
        public DataTable getMargindetails(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, string tcMainstring, string tcSubstring, string tcFirmfilter, ldclasslibrary loVelmera)
        {
            // Created before any checks so Fill has a target; it is returned only on success, and
            // every other path returns null instead.
            DataTable loDT = new DataTable();
            // Declared and initialised outside the try so the catch block can pass the SQL built
            // up to the failure point to WriteToErrorLog; a failure before assembly starts logs
            // nothing in that argument.
            string lcSqlcmd = string.Empty;
            // Holds the location-list fragment. It stays empty unless the branch id starts with
            // "H" and differs from ldbrancodes.ho, and in that case each location point below
            // appends only its fixed fragment.
            string lcAngles;
            // Loop index for walking gaSubbranchho.
            int lnLinen;
            try
            {
                // Precondition: the caller opens gcConn. This method never opens it, so a closed
                // or broken connection ends here with lcNoconnection and a null result.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = ldmessages.lcNoconnection;
                    return null;
                }
                // Runs only in a 64-bit process or on a 32-bit OS. A 32-bit process on a 64-bit OS
                // is refused with lcNo64bit before any SQL is built.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = ldmessages.lcNo64bit;
                    // Nothing further runs on this path, so the connection the caller opened is
                    // closed here rather than left open.
                    if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                    return null;
                }
                // Reset to empty so the later Replace calls and appends always work on a non-null
                // string, even when no branch rule applies.
                lcAngles = "";
                // Only the first character is compared. An empty gcBranchid makes Substring throw
                // and a null one throws on access; either way the catch block sets the error text
                // and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    // The branch equal to ldbrancodes.ho is excluded from both list rules, so for
                    // it lcAngles stays empty just as for branches not starting with "H".
                    if (loVelmera.gcBranchid != ldbrancodes.ho)
                    {
                        // A gnSubho of 1 lists every sub-branch from gaSubbranchho. Any other
                        // value uses only gcBranchcode, and this step closes that list with ")".
                        if (loVelmera.gnSubho == 1)
                        {
                            lnLinen = 0;
                            // The prefix is written once; the loop then only appends quoted codes,
                            // commas and the closing ")".
                            lcAngles = ldmessages.lcInlocationno;
                            // Joins the sub-branch codes as quoted, comma-separated values after
                            // the lcInlocationno prefix. The list stops at the first blank entry
                            // after the current one, and that blank closes it with ")". For
                            // example, {"B1","B2",""} gives lcInlocationno + "'B1','B2')". An
                            // empty array leaves just the prefix. An array with no blank entry
                            // is closed with ")" after the last code.
                            for (lnLinen = 0; lnLinen <= loVelmera.gaSubbranchho.Length - 1; lnLinen++)
                            {
                                // Codes go in as stored, without trimming, so any surrounding
                                // spaces end up inside the quotes. The first entry is never tested
                                // for blankness: {"", "B2"} gives lcInlocationno + "'','B2')".
                                lcAngles = lcAngles + "'" + loVelmera.gaSubbranchho[lnLinen] + "'";
                                // Looks ahead one element to choose between a comma and the
                                // closing bracket; the last element has no successor and goes to
                                // the else branch.
                                if (lnLinen + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    // The blank test uses Trim, so an entry of only spaces also
                                    // ends the list. A null next entry makes Trim throw, which
                                    // sends control to the catch block.
                                    if (loVelmera.gaSubbranchho[lnLinen + 1].Trim() != string.Empty)
                                    { lcAngles = lcAngles + ","; }
                                    else
                                    { lcAngles = lcAngles + ")"; break; }
                                }
                                else
                                { lcAngles = lcAngles + ")"; }
                            }
                        }
                        else
                        { lcAngles = ldmessages.lcInlocationno + "'" + loVelmera.gcBranchcode + "')"; }
                    }
                }

                // From here the statement is one string built strictly in order, so the order of
                // these appends is the order of the SQL text. Several fragment groups are appended
                // more than once, for example lcMargindy2, lcMarginmaindy2d and lcMarginsubdy2d
                // here and again further down, so changing a shared ldmessages fragment changes
                // every place that uses it.
                lcSqlcmd = string.Empty;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginheaddy;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMargindy2;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginmaindy2d;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsubdy2d;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedy;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatejobsdy;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatextradysd;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMargindateconditiondy;
                // The firm number is placed right after the fragment and closed with a literal
                // single quote appended here, so the opening quote has to come from the end of the
                // fragment for the text to balance. Every firm-number splice in this method
                // follows the same pattern.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginmainlocationdy + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy4;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy5;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy6;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy7;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy8;
                // Each date is rendered with lcDateformat and followed by lcDateformatclose. The
                // start date always goes after one fragment and the end date after the next, and
                // the two are not checked against each other, so a start later than the end is
                // passed through as written.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy9 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy10 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                // Replace swaps the lcAnglefield text inside the list for lcAnglefieldalt1 so the
                // same codes are rendered against another field reference in this part of the
                // query. With an empty lcAngles the result is empty and only
                // lcMarginlocationfilter is appended.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginlocationfilter + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt1);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql1;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql2;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql3;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql4;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql5;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql6;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql7;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql8;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql9;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql10;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql11;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql12;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql13;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql14;
                // The same firm-number splice as above, inside the first repeated run of
                // lcMarginsql fragments.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql15 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql16;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql17;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql18;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql19;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql20;
                // Unlike the filter above, lcAngles is appended unchanged here, so its original
                // lcAnglefield text is used.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql21 + lcAngles;
                // This date pair uses lcMarginsql22 and lcMarginsql23. The same pair returns in
                // the second block, so both blocks share one date-condition shape.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql22 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql23 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql24;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql25;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql26;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql27;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql28;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql29;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql30;
                // A second block begins by repeating the head fragments, with lcMarginsql31 to 33
                // in place of some of the earlier update fragments.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMargindy2;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginmaindy2d;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsubdy2d;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql31;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql32;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatextradysd;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql33;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginmainlocationdy + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy4;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy5;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy6;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy7;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginupdatedydy8;
                // The second block uses lcMarginsql34 and lcMarginsql35 for its date pair where
                // the first block used lcMarginupdatedydy9 and 10.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql34 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql35 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql36;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql37;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql38;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql39;
                // The same alt1 rewrite of the location list as in the first block.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginlocationfilter + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt1);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql1;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql2;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql3;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql4;
                // This run mirrors the first block's lcMarginsql1 to 14, but lcMarginsql40 and 41
                // take the places of 5 and 6, 42 and 43 take the places of 11 and 12, and 44 takes
                // the place of 14.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql40;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql41;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql7;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql8;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql9;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql10;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql42;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql43;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql13;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql44;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql15 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql16;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql17;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql18;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql19;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql20;
                // lcMarginsql45 to 48 are extra fragments with no counterpart in the first block,
                // placed before the unchanged location-list append.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql45;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql46;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql47;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql48;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql21 + lcAngles;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql22 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql23 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql24;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql25;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql26;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql27;
                // A third section starts. It uses lcAnglecondition rather than
                // lcMarginlocationfilter for its location filters, and a different field
                // replacement for each half.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql49;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql50;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql51;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql52;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql53;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql54;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql55;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql56;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql57;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql58;
                // Firm-number splice for the first sub-part of this section; the next one follows
                // lcMarginsql79.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql59 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql60;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql61;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql62;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql63;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql64;
                // Every date pair in this section uses lcMarginsql65 and lcMarginsql66, so editing
                // those two fragments changes all four date conditions from here on.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql65 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql66 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                // In this section the list is rewritten with lcAnglefieldalt2 for the sub-part
                // after lcMarginsql59.
                lcSqlcmd = lcSqlcmd + ldmessages.lcAnglecondition + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt2);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql67;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql68;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql69;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql70;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql71;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql72;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql73;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql74;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql75;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql76;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql55;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql56;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql77;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql78;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql79 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql80;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql81;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql82;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql83;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql84;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql65 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql66 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                // The sub-part after lcMarginsql79 rewrites the list with lcAnglefieldalt3
                // instead.
                lcSqlcmd = lcSqlcmd + ldmessages.lcAnglecondition + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt3);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql85;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql86;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql87;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql88;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql89;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql90;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql91;
                // The section's body is repeated from lcMarginsql52. It is the same text except
                // that lcMarginsql92 stands in for 63 and lcMarginsql93 for 83, and the alt2 then
                // alt3 replacements come in the same order.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql52;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql53;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql54;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql55;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql56;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql57;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql58;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql59 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql60;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql61;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql62;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql92;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql64;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql65 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql66 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcAnglecondition + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt2);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql67;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql68;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql69;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql70;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql71;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql72;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql73;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql74;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql75;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql76;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql55;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql56;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql77;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql78;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql79 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql80;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql81;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql82;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql93;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql84;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql65 + tdStartdate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql66 + tdEnddate.ToString(ldmessages.lcDateformat) + ldmessages.lcDateformatclose;
                lcSqlcmd = lcSqlcmd + ldmessages.lcAnglecondition + lcAngles.Replace(ldmessages.lcAnglefield, ldmessages.lcAnglefieldalt3);
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql85;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql86;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql87;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql88;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql89;
                // The remaining fragments, lcMarginsql94 through 220, are fixed text; in this tail
                // only the firm number is spliced in, and neither the dates nor lcAngles appear.
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql94;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql95;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql96;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql97;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql98;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql99;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql100;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql101;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql102;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql103;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql104;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql105;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql106;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql107;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql108;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql109;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql110;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql111;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql112;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql113;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql114;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql115;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql116;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql117;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql118;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql119;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql120;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql121;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql122;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql123;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql124;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql125;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql126;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql127;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql128;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql129;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql130;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql131;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql132;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql133;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql134;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql135;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql136;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql137;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql138;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql139;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql140;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql141;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql142;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql143;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql144;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql145;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql146;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql147;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql148;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql149;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql150;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql151;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql152;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql153;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql154;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql155;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql156;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql157;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql158;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql159;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql160;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql161 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql162;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql163;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql164;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql165 + loVelmera.gcFirmnumber + "'";
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql166;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql167;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql168;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql169;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql170;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql171;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql172;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql173;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql174;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql175;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql176;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql177;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql178;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql179;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql180;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql181;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql182;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql183;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql184;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql185;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql186;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql187;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql188;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql189;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql190;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql191;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql192;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql193;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql194;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql195;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql196;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql197;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql198;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql199;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql200;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql201;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql202;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql203;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql204;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql205;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql206;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql207;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql208;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql209;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql210;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql211;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql212;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql213;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql214;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql215;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql216;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql217;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql218;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql219;
                lcSqlcmd = lcSqlcmd + ldmessages.lcMarginsql220;

                // The adapter is stored on the shared object and replaces any adapter left there
                // by an earlier call. Because gcConn is already open, Fill runs the query on it
                // and leaves it open, so the explicit close below is what closes it.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlcmd, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loDT);

                // Success status is lcNormalexit followed by the row count, so 25 rows gives
                // lcNormalexit + "25". Zero rows still counts as success and returns an empty
                // table, not null.
                loVelmera.gcErrormessage = ldmessages.lcNormalexit + loDT.Rows.Count.ToString();
                // Closed after Fill on the success path too, so each call to this method needs the
                // connection reopened beforehand.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                return loDT;
            }
            catch (Exception ex)
            {
                // Stays 0 unless the stack trace contains a match for lcLine past its first
                // character.
                int lnErrorline = 0;

                // When lcLine matches at a position past the start, the line number is read from
                // the text beginning six characters after the first lcCdotcs in the trace and
                // running to its end.
                if (System.Text.RegularExpressions.Regex.IsMatch(ex.StackTrace, ldmessages.lcLine))
                {
                    if (System.Text.RegularExpressions.Regex.Match(ex.StackTrace, ldmessages.lcLine).Index > 0)
                    { lnErrorline = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(ldmessages.lcCdotcs, 0) + 6)); }
                }
                // The message joins lcErrroccured, the exception text, a newline, lcGenexception,
                // this method's name obtained by reflection, lcLineapp and the parsed line number,
                // which shows 0 when none was found.
                loVelmera.gcErrormessage = ldmessages.lcErrroccured + ex.Message + Environment.NewLine
                 + ldmessages.lcGenexception + System.Reflection.MethodBase.GetCurrentMethod().Name + ldmessages.lcLineapp + lnErrorline;

                // Closed here as well, so a failure leaves the connection in the same closed state
                // as a success.
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }
                // Logged under the literal label "getReportdata", with the user id and login
                // address joined with no separator, and with the partial SQL held in lcSqlcmd.
                loVelmera.WriteToErrorLog("getReportdata", ex.StackTrace.ToString(), loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlcmd);
                // Callers tell failure apart from an empty result by this null, and then read
                // gcErrormessage for the cause.
                return null;
            }
        }
    }
}
