/*
 * Builds an Oracle SQL query as text from pooled fragments, runs it on the connection that the
 * passed loVelmera object holds, and returns the rows as a DataTable, or null with a message left
 * in loVelmera.gcErrormessage. The caller must open loVelmera.gcConn first, and every exit after
 * the process check closes it if it is open, so each call needs a freshly opened connection.
 * Before the query is built, the user's branch settings on loVelmera become one or two
 * parenthesised restriction strings, which are spliced in near the end of the statement. The
 * tlJvFilter flag picks one of two statements, which share their opening fragments. The data
 * adapter that is used is left on loVelmera.moDataadapter.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using Oracle.ManagedDataAccess.Client; using System.Text;

namespace Poatoobligation
{
    public partial class poainstructions
    {
        /// <summary>
        /// Returns the filled table when at least one row comes back; otherwise it returns null,
        /// and gcErrormessage tells the cases apart (wrong process bitness, connection not open,
        /// missing client, no rows, or an exception). tcScripfilter is dereferenced in both
        /// branches, so a null scrip filter raises an exception that the catch block turns into a
        /// logged error. tdEndPoadate is read only when tlJvFilter is true.
        /// </summary>
        public DataTable Offerforbuynonpoamarketinstruction(DateTime tdStartPoadate, DateTime tdEndPoadate, string tcScripfilter, Velmera.ldclasslibrary loVelmera, DateTime tdFinancedate, string tcClientfilter, Boolean tlJvFilter)
        {
            // The query is refused only for a 32-bit process on a 64-bit OS. On a 32-bit OS the
            // check is skipped and a 32-bit process goes ahead.
            if (Environment.Is64BitOperatingSystem == true)
            {
                if (Environment.Is64BitProcess == false)
                {
                    // The connection is closed here even though nothing was run, so the caller's
                    // open connection does not stay open after the refusal.
                    loVelmera.gcErrormessage = Resources.Resource.FN_SHOW_WARN;
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }
            // The connection is not opened here; any state other than Open is refused. This path
            // leaves the connection as it is.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = Resources.Resource.STR_GEN_DbConnection;
                return null;
            }
            // ---- Variable to hold SQL Statement---------
            DataTable ldt = new DataTable();
            // Declared outside the try so the catch block can pass the statement to the error log.
            // If an exception happens while building, the log gets only the part built so far.
            string lcSqlStatement = string.Empty;
            try
            {
                // A client filter is required only for the non-JV statement. The JV branch accepts
                // an empty one and simply leaves the client condition out.
                if (tlJvFilter == false)
                {
                    if (string.IsNullOrEmpty(tcClientfilter))
                    {
                        loVelmera.gcErrormessage = Resources.Resource.FN_MAND_CLIENT;
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // These two strings stay empty unless the branch id starts with "H", and then they
                // add nothing to the statement at the point where they are appended.
                string sBranchSubbrokerhwise = string.Empty;
                string sbranchbrokerwise = string.Empty;


                // gcBranchid must be non-empty and non-null. Otherwise Substring or the member
                // access throws, and the catch block reports it.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H")
                {
                    if (loVelmera.gcBranchid != "ROOT")
                    {
                        // With gnSubho set to 1 the restriction lists every entry of
                        // gaSubbranchho. Otherwise only the single gcBranchcode is used.
                        if (loVelmera.gnSubho == 1)
                        {
                            int liSubbrch;
                            sBranchSubbrokerhwise = "(";
                            // Each entry is wrapped in the same pair of fragments, and the list
                            // stops at the first blank entry that follows. For ["A","B",""] it
                            // gives "(" + frag A frag + " ," + frag B frag + " )" and breaks. For
                            // ["A"] it gives "(" + frag A frag + " )". An empty array leaves only
                            // "(". Only the next entry is tested for blankness, so a blank first
                            // entry is still written.
                            for (liSubbrch = 0; liSubbrch <= loVelmera.gaSubbranchho.Length - 1; liSubbrch++)
                            {
                                sBranchSubbrokerhwise = sBranchSubbrokerhwise + StringPool.Get(647411) + loVelmera.gaSubbranchho[liSubbrch] + StringPool.Get(684);
                                // This checks ahead by one element so the separator or closing
                                // parenthesis can be chosen before the next entry is written.
                                if ((liSubbrch + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[liSubbrch + 1].Trim() != string.Empty)
                                    {
                                        sBranchSubbrokerhwise = sBranchSubbrokerhwise + " ,";
                                    }
                                    else
                                    {
                                        sBranchSubbrokerhwise = sBranchSubbrokerhwise + " )";
                                        break;
                                    }

                                }
                                else
                                {
                                    // The last array element closes the list, because no next
                                    // entry exists to test.
                                    sBranchSubbrokerhwise = sBranchSubbrokerhwise + " )";
                                }
                            }

                            //Family filter Start
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                // This second list is built from gaSubbranchcode, not
                                // gaSubbranchho, and uses the same rules for separators, the
                                // closing parenthesis and stopping at the first blank entry.
                                int liSubbrch1;
                                sbranchbrokerwise = "(";
                                for (liSubbrch1 = 0; liSubbrch1 <= loVelmera.gaSubbranchcode.Length - 1; liSubbrch1++)
                                {
                                    // Only one fragment is picked per entry, so when several flags
                                    // are 1 the first in this order wins: family, sub-family,
                                    // dealer, current dealer, team leader, introducer. The order
                                    // differs from the one in the enclosing condition.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2041) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2074) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2113) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(647485) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2203) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2303) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    else
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + StringPool.Get(2354) + loVelmera.gaSubbranchcode[liSubbrch1] + StringPool.Get(684);
                                    }
                                    // This uses the same look-ahead rule as the first list. An
                                    // empty gaSubbranchcode leaves sbranchbrokerwise as just "(".
                                    if ((liSubbrch1 + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[liSubbrch1 + 1].Trim() != string.Empty)
                                        {
                                            sbranchbrokerwise = sbranchbrokerwise + " ,";
                                        }
                                        else
                                        {
                                            sbranchbrokerwise = sbranchbrokerwise + " )";
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        sbranchbrokerwise = sbranchbrokerwise + " )";
                                    }
                                }
                            }
                            //Family filter End
                        }
                        else
                        {
                            // This is the single-branch form. No opening parenthesis is written
                            // and sbranchbrokerwise stays empty.
                            sBranchSubbrokerhwise = StringPool.Get(647534) + loVelmera.gcBranchcode + StringPool.Get(684);
                        }

                    }
                }



                lcSqlStatement = string.Empty;
                // The two statements share the same opening fragments up to the scrip filter.
                // After that the fragment sets differ, and only the JV statement applies both
                // tdStartPoadate and tdEndPoadate.
                if (tlJvFilter == false)
                {
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802463);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4962409);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802635);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(668910);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(668963);
                    // gcFirmnumber is placed straight into the text and is not escaped, unlike the
                    // client and scrip filters.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1142539) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802760);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2897484) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    // The financial year is appended using its default ToString form.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2698218) + loVelmera.gnFinancialyear + StringPool.Get(6724);
                    // Every date in the statement is formatted with the same pooled format string.
                    // A change to that entry affects all of the date comparisons together.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2697052) + tdFinancedate.ToString(StringPool.Get(7132)) + StringPool.Get(229137);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802861);
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        // Single quotes in the client filter are doubled before it is placed in
                        // the text. A second pooled replacement is then applied, and its
                        // replacement entry differs between this occurrence and the one at the
                        // later client condition.
                        lcSqlStatement = lcSqlStatement + StringPool.Get(4981252) + tcClientfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(1363088)) + StringPool.Get(6818);
                    }
                    lcSqlStatement = lcSqlStatement + StringPool.Get(673177);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802956);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4755660);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4803019);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(672664);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981325);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981354);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1940092);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981441);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981486) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    // The scrip filter gets the same quote doubling. Its second replacement uses
                    // yet another pooled entry, so each place the filter appears can map the same
                    // pattern differently.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981557) + tcScripfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4981626)) + StringPool.Get(6818);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981667);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(646698);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(3357559);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981746);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981823);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981906);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981969);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4774974);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2469192);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2469342);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4778376);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982026);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(789752);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970130);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970274);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(230482);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(230515);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4808144);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970383);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982083);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970521);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970653);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982184);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982311);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982573);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982610);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982705);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1355318);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982814);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982911);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983000);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4819330);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983081);
                    // The firm number appears again here for a second part of the statement. Every
                    // place it is used has to stay consistent if the firm value changes form.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4973628) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983231) + tcScripfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4983336)) + StringPool.Get(6818);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983421);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983540);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983651);
                    // In the non-JV statement only the start date is applied. tdEndPoadate plays
                    // no part in this branch.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4974272) + tdStartPoadate.ToString(StringPool.Get(7132)) + StringPool.Get(229137);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983787);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4819367);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983919) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984008);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2371993) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984131);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984208);
                    // Because an empty client filter has already returned null for the non-JV
                    // path, this condition is always met on this branch.
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlStatement = lcSqlStatement + StringPool.Get(4984285) + tcClientfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4984328)) + StringPool.Get(6818);
                    }
                    // The two branch restrictions are appended back to back, each with the same
                    // pooled prefix. When they are empty, only the prefixes are added.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(6724) + sBranchSubbrokerhwise + StringPool.Get(6724) + sbranchbrokerwise;
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1354508);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984369);
                }
                else
                {
                    // The JV statement repeats the shared opening. A change to the common part
                    // must be made in both branches.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802463);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4962409);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802635);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(668910);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(668963);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1142539) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802760);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2897484) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2698218) + loVelmera.gnFinancialyear + StringPool.Get(6724);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2697052) + tdFinancedate.ToString(StringPool.Get(7132)) + StringPool.Get(229137);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802861);
                    // In the JV path the client condition is optional and is added only when a
                    // filter is supplied.
                    if (!string.IsNullOrEmpty(tcClientfilter))
                    {
                        lcSqlStatement = lcSqlStatement + StringPool.Get(4981252) + tcClientfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(1363088)) + StringPool.Get(6818);
                    }
                    lcSqlStatement = lcSqlStatement + StringPool.Get(673177);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4802956);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4755660);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4803019);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(672664);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981325);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981354);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1940092);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981441);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981486) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981557) + tcScripfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4981626)) + StringPool.Get(6818);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4981667);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(646698);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(3357559);
                    // The fragments from here on are specific to the JV statement and replace the
                    // non-JV block in the middle of the query.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984392);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984515);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984632);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984737);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984836);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2469192);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(2469342);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984949);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985079);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(789752);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970130);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970274);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(230482);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(230515);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4808144);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970383);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982083);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4970521);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985209);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982184);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982311);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985322);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4982610);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985389);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1355318);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985545);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985685);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985821);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4973628) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    // The scrip filter is applied here and again a few lines below, and both uses
                    // go through the same escaping.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983231) + tcScripfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4983336)) + StringPool.Get(6818);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983421);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983540);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983787);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985890);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4985961);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4819367);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983919) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4986095);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4986253) + loVelmera.gcFirmnumber + StringPool.Get(684);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4983231) + tcScripfilter.Replace("'", "''").Replace(StringPool.Get(6772), StringPool.Get(4983336)) + StringPool.Get(6818);
                    // The JV statement limits the range with both the start and the end date, each
                    // in the shared date format.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4986348) + tdStartPoadate.ToString(StringPool.Get(7132)) + StringPool.Get(229137);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4986467) + tdEndPoadate.ToString(StringPool.Get(7132)) + StringPool.Get(229137);
                    // The branch restrictions are appended here in the same way as in the non-JV
                    // statement, followed by one extra fragment that only this branch has.
                    lcSqlStatement = lcSqlStatement + StringPool.Get(6724) + sBranchSubbrokerhwise + StringPool.Get(6724) + sbranchbrokerwise;
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4986586);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(1354508);
                    lcSqlStatement = lcSqlStatement + StringPool.Get(4984369);
                }

                // The adapter is kept on loVelmera, so each call replaces the one left by the
                // previous call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlStatement, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(ldt);
                // An empty result is treated as a failure. The caller gets null and a pooled
                // message, not an empty table.
                if (ldt.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    loVelmera.gcErrormessage = StringPool.Get(2772451);
                    return null;
                }
                // On success gcErrormessage holds a pooled prefix followed by the row count, for
                // example the prefix plus "25" for 25 rows.
                loVelmera.gcErrormessage = StringPool.Get(689) + ldt.Rows.Count.ToString();
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return ldt;
            }
            catch (Exception ex)
            {
                // The line number stays 0 when the stack trace has no match, or when the match
                // begins at its very first character.
                int lnLineno = 0;
                if (Regex.IsMatch(ex.StackTrace, StringPool.Get(696)))
                {
                    if (Regex.Match(ex.StackTrace, StringPool.Get(696)).Index > 0)
                    {
                        // The number is read from six characters past the first position of a
                        // second pooled marker to the end of the trace, and that whole remainder
                        // has to parse as an integer.
                        lnLineno = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(StringPool.Get(707), 0) + 6));
                    }
                }
                // The message joins the exception text, the current method's name found by
                // reflection, and the extracted line number.
                loVelmera.gcErrormessage = StringPool.Get(720) + ex.Message + Environment.NewLine + StringPool.Get(767) + System.Reflection.MethodBase.GetCurrentMethod().Name + StringPool.Get(786) + lnLineno;
                // The log receives the stack trace, the composed message, the firm and user ids,
                // and the SQL text as far as it was built when the exception occurred.
                loVelmera.WriteToErrorLog(StringPool.Get(4981118), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSqlStatement);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // Exceptions are never rethrown. Callers see a failure only as a null return and
                // the text in gcErrormessage.
                return null;
            }
        }
    }
}
