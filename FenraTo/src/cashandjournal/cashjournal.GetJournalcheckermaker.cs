/*
 * Runs two Oracle queries over the same filter set and returns both result tables in one DataSet.
 * The filter text comes from the parameters and from the session object loVelmera, and it is
 * appended to both queries in the same order. The method needs loVelmera.gcConn to be open
 * already, and it closes that connection before it returns whenever it is still open. Before the
 * second table is returned, four of its columns are decrypted row by row. On any failure the
 * method returns null and leaves a message in loVelmera.gcErrormessage.
 */
using System;
using System.Data;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Oracle.ManagedDataAccess;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// The result is null in three cases: the process check fails, the connection is not open,
        /// or any exception occurs. Otherwise the DataSet holds loDT1 at index 0 and loReturndata
        /// at index 1. Callers must open loVelmera.gcConn first and reopen it before the next call,
        /// because this method closes it.
        /// </summary>
        public DataSet getJournalcheckermaker(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnParticularexchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, int tnProductcode, string tcProductfilter, Velmera.ldclasslibrary loVelmera, int tnOnlySpecialjv, int tnVoucherfilter, string tcStartjvnumber, string tcEndjvnumber, string tcFiltercriteria)
        {
            // This variable holds each query's command text while it is built and run, despite its
            // name. It stays outside the try block so the catch block can log whichever query was
            // last built, or an empty string if the failure came first.
            string lcErrormessage = String.Empty;

            try
            {
                // The process check applies only on a 64-bit operating system, where a 32-bit
                // process stops the method early. On a 32-bit operating system no check is made.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = ProductVersion.cMessage(205);
                        if (loVelmera.gcConn.State == ConnectionState.Open)
                        {
                            loVelmera.gcConn.Close();
                        }
                        return null;
                    }
                }

                // This check does not open the connection. It only refuses to work on a connection
                // the caller left closed, and it returns without touching it.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = ProductVersion.cMessage(1);
                    return null;
                }

                DataSet loDataset = new DataSet();
                DataTable loReturndata = new DataTable();
                // Both tables get names from message fragments before they are filled, so callers
                // can find them by name in the returned DataSet as well as by index.
                loReturndata.TableName = ProductVersion.cMessage(1495436);
                DataTable loDT1 = new DataTable();
                loDT1.TableName = ProductVersion.cMessage(1495457);

                //  Query condition: Branch, Exchange, Enddate            
                string lcWhereclause = string.Empty;
                // The branch condition is added only when tnEntirebranch is 0. Single quotes are
                // doubled so a quote in tcBranchcode stays inside the literal, and then one
                // message fragment is replaced with another inside the code list.
                if (tnEntirebranch == 0) lcWhereclause = ProductVersion.cMessage(512838) + tcBranchcode.Replace("'", "''").Replace(ProductVersion.cMessage(6772), ProductVersion.cMessage(512619)) + ProductVersion.cMessage(6818);

                // The condition is reversed compared with the branch filter: any nonzero
                // tnParticularexchange yields an empty string, and only 0 adds the exchange
                // condition. The quote doubling and fragment replacement work as they do for the
                // branch codes.
                string lcExchangestring = tnParticularexchange != 0 ? "" :ProductVersion.cMessage(1407412) + tcExchangecode.Replace("'", "''").Replace(ProductVersion.cMessage(6772),ProductVersion.cMessage(1495478)) + ProductVersion.cMessage(6818);

                string lcBranchstring = string.Empty;
                // The first character of gcBranchid decides whether a branch restriction is built
                // at all. An empty gcBranchid makes Substring throw, which the catch block turns
                // into a null return.
                if (loVelmera.gcBranchid.Substring(0, 1) == ProductVersion.cMessage(1377))
                {
                    if (loVelmera.gcBranchid != ProductVersion.cMessage(1380))
                    {
                        // When gnSubho is 1, the restriction lists the sub-branch entries from
                        // gaSubbranchho. It may also list the gaSubbranchcode entries under
                        // whichever filter flag is set. Any other value restricts by the single
                        // gcBranchcode.
                        if (loVelmera.gnSubho == 1)
                        {
                            int lnI;
                            lcBranchstring = ProductVersion.cMessage(1391);
                            // Each entry is wrapped in the same prefix and suffix fragments. A
                            // separator follows an entry only when a non-blank entry comes next.
                            // For example, {"A","B",""} gives open + A + separator + B + close: at
                            // B the next entry is blank, so the closing fragment is added and the
                            // loop breaks. A single-element array {"A"} gives open + A + close
                            // through the last-element branch.
                            for (lnI = 0; lnI <= loVelmera.gaSubbranchho.Length - 1; lnI++)
                            {
                                lcBranchstring = lcBranchstring + ProductVersion.cMessage(509920) + loVelmera.gaSubbranchho[lnI] + ProductVersion.cMessage(684);
                                // The bound check keeps lnI + 1 inside the array before the next
                                // entry is read. The last element always gets the closing fragment
                                // instead of a separator.
                                if (lnI + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[lnI + 1].Trim() != string.Empty)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(1466);
                                    }
                                    else
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(1475);
                                        break;
                                    }
                                }
                                else
                                {
                                    lcBranchstring = lcBranchstring + ProductVersion.cMessage(1475);
                                }
                            }

                            // The second list is added only when at least one of the listed filter
                            // flags is 1. It is appended directly after the closing fragment of
                            // the sub-branch list.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lcBranchstring = lcBranchstring + ProductVersion.cMessage(1391);
                                // Only the first set flag, in the order of this else-if chain,
                                // chooses the prefix for every code. For example, with both
                                // gnDealerfilter and gnCurDealerfilter at 1, the dealer prefix is
                                // used and the current-dealer prefix is never used. The separator
                                // and early break on a blank next entry work as in the sub-branch
                                // loop.
                                for (lnI = 0; lnI <= loVelmera.gaSubbranchcode.Length - 1; lnI++)
                                {
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2041) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2074) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2113) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2154) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer case reuses the dealer prefix and puts
                                        // the same code in a second condition, so each code
                                        // appears twice in this entry.
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2113) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(2246) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2203) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2303) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    else
                                    {
                                        // Entry to this block requires one of the listed flags to
                                        // be 1. This final branch is therefore reached only when
                                        // gnRelationshipfilter is the flag that is set.
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(2354) + loVelmera.gaSubbranchcode[lnI] + ProductVersion.cMessage(684);
                                    }
                                    // Trailing blank codes end the list early, the same way as in
                                    // the sub-branch loop.
                                    if (lnI + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[lnI + 1].Trim() != string.Empty)
                                        {
                                            lcBranchstring = lcBranchstring + ProductVersion.cMessage(1466);
                                        }
                                        else
                                        {
                                            lcBranchstring = lcBranchstring + ProductVersion.cMessage(1475);
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lcBranchstring = lcBranchstring + ProductVersion.cMessage(1475);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without sub-branch mode, the restriction is a single condition on
                            // the session's gcBranchcode. No quote doubling is applied to it.
                            lcBranchstring = ProductVersion.cMessage(510147) + loVelmera.gcBranchcode + ProductVersion.cMessage(684);
                        }
                    }
                }

                string lcDatestring = string.Empty;
                // Both dates are formatted with the same format fragment and placed between fixed
                // fragments. Only the date parts of the parameters reach the query text if the
                // format carries no time.
                lcDatestring = ProductVersion.cMessage(1495525) + tdStartdate.ToString(ProductVersion.cMessage(7132)) + ProductVersion.cMessage(229137) + ProductVersion.cMessage(1406180) + tdEnddate.ToString(ProductVersion.cMessage(7132)) + ProductVersion.cMessage(229137);

                string lcProducts = string.Empty;

                // The product condition is added only when tnProductcode is 0. It uses the same
                // quote doubling and fragment replacement as the branch and exchange codes, with
                // its own replacement fragment.
                if (tnProductcode == 0) lcProducts = ProductVersion.cMessage(510198) + tcProductfilter.Replace("'", "''").Replace(ProductVersion.cMessage(6772),ProductVersion.cMessage(1495586)) + ProductVersion.cMessage(160840);
                string lcVoucherstr = string.Empty;
                // The special-voucher condition is set first, and the range condition is appended
                // after it. With both flags at 1, both conditions apply together.
                if (tnOnlySpecialjv == 1) lcVoucherstr = ProductVersion.cMessage(1407508);
                // The start and end voucher numbers have their quotes doubled and are placed
                // around a middle fragment. They are compared as text in the query, not converted
                // to numbers here.
                if (tnVoucherfilter == 1) lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1450394) + tcStartjvnumber.Replace("'", "''") + ProductVersion.cMessage(1450443) + tcEndjvnumber.Replace("'", "''") + ProductVersion.cMessage(684);

                // tcFiltercriteria is matched by exact, case-sensitive string equality against the
                // chain below. The first match appends one condition. A value that matches
                // nothing, including null, adds no condition.
                if (tcFiltercriteria == ProductVersion.cMessage(1403449))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404436);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403478))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404489);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403511))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404542);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403552))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404595);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403589))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404648);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403616))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404701);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403649))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404754);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403676))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404807);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403703))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404860);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403744))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404913);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403783))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1404968);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403822))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405023);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403843))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405078);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403882))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405133);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403929))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405188);
                else if (tcFiltercriteria == ProductVersion.cMessage(1403960))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405243);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404003))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405298);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404036))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405353);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404061))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405408);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404090))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405463);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404111))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405518);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404150))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405573);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404185))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405628);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404218))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405683);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404261))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405738);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404312))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405793);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404341))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405848);
                else if (tcFiltercriteria == ProductVersion.cMessage(1404374))
                    lcVoucherstr = lcVoucherstr + ProductVersion.cMessage(1405903);

                // This builds the first query for loReturndata. Its fixed fragments, firm number
                // and financial year come before the shared filters.
                lcErrormessage = ProductVersion.cMessage(1495637);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495716);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1453646);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495793);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495878);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495965);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1454063);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496056);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496103);
                // The firm number is concatenated without quote doubling, so its value goes into
                // the query text as is.
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496180) + loVelmera.gcFirmnumber + ProductVersion.cMessage(684);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496245);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496350);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496443);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496560) + loVelmera.gnFinancialyear + ProductVersion.cMessage(6724);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496631);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496708);
                // The shared filters are joined in a fixed order: voucher, product, date, branch
                // restriction, exchange, then branch codes. The second query repeats this exact
                // order, so both tables are filtered identically.
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496785) + lcVoucherstr + lcProducts + lcDatestring + lcBranchstring;
                lcErrormessage = lcErrormessage + lcExchangestring + lcWhereclause;
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496860);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(331300);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496935);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(513503);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(513044);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496986);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497051);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(165826);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497114);

                // The adapter is stored on loVelmera, replacing any adapter left there, and it
                // runs this text as its select command. Fill opens no connection here because the
                // connection is already confirmed open.
                loVelmera.moDataadapter = new OracleDataAdapter(lcErrormessage, loVelmera.gcConn);
                loVelmera.moDataadapter.Fill(loReturndata);

                // The command text is rebuilt from scratch for loDT1. It shares many fragments and
                // all filters with the first query but has its own column fragments and two extra
                // fragments after the financial year.
                lcErrormessage = ProductVersion.cMessage(1495637);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497163);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497232);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1061785);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490352);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490457);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490558);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490673);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490782);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1490895);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1491010);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1491142);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497317);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497380);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497455);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497532);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497605);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497678);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497751);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495716);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497824);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497901);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1454063);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1495965);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1419144);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1497978);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496180) + loVelmera.gcFirmnumber + ProductVersion.cMessage(684);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496245);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496350);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496443);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496560) + loVelmera.gnFinancialyear + ProductVersion.cMessage(6724);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1498083);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1498186);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496631);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496708);
                // The filter fragments were built once and are reused here unchanged, so any edit
                // to a filter above affects both queries.
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496785) + lcVoucherstr + lcProducts + lcDatestring + lcBranchstring;
                lcErrormessage = lcErrormessage + lcExchangestring + lcWhereclause;
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496860);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(165826);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1496935);
                lcErrormessage = lcErrormessage + ProductVersion.cMessage(1498285);

                // The adapter on loVelmera is replaced a second time. Fill returns the number of
                // rows loaded into loDT1.
                loVelmera.moDataadapter = new OracleDataAdapter(lcErrormessage, loVelmera.gcConn);
                int liRettot = loVelmera.moDataadapter.Fill(loDT1);

                // Every row is rewritten in place so that the four person columns hold readable
                // text, whichever way each row stored them.
                for (int lnV = 0; lnV <= loDT1.Rows.Count - 1; lnV++)
                {
                    string lcVendor = string.Empty;
                    string lcDealer = string.Empty;
                    string lcTeamleader = string.Empty;
                    string lcCurdealer = string.Empty;
                    // A per-row flag column decides the path. When it is 1, the four columns go
                    // through cDecrypt with this call's data session id. Any other value keeps the
                    // stored text. A null flag makes Convert.ToInt32 return 0, so that row takes
                    // the plain path.
                    if (Convert.ToInt32(loDT1.Rows[lnV][ProductVersion.cMessage(1423911)]) == 1)
                    {
                        lcVendor = cDecrypt(loDT1.Rows[lnV][ProductVersion.cMessage(1498330)].ToString(), tnDatasessionid, loVelmera);
                        lcDealer = cDecrypt(loDT1.Rows[lnV][ProductVersion.cMessage(1498347)].ToString(), tnDatasessionid, loVelmera);
                        lcTeamleader = cDecrypt(loDT1.Rows[lnV][ProductVersion.cMessage(1498364)].ToString(), tnDatasessionid, loVelmera);
                        lcCurdealer = cDecrypt(loDT1.Rows[lnV][ProductVersion.cMessage(1498381)].ToString(), tnDatasessionid, loVelmera);
                    }
                    else
                    {

                        // Convert.ToString turns a database null into an empty string, so these
                        // columns never stay null after this loop.
                        lcVendor = Convert.ToString(loDT1.Rows[lnV][ProductVersion.cMessage(1498330)]);
                        lcDealer = Convert.ToString(loDT1.Rows[lnV][ProductVersion.cMessage(1498347)]);
                        lcTeamleader = Convert.ToString(loDT1.Rows[lnV][ProductVersion.cMessage(1498364)]);
                        lcCurdealer = Convert.ToString(loDT1.Rows[lnV][ProductVersion.cMessage(1498381)]);
                    }
                    // The values are written back into the same columns, replacing the encrypted
                    // text for flagged rows.
                    loDT1.Rows[lnV][ProductVersion.cMessage(1498330)] = lcVendor;
                    loDT1.Rows[lnV][ProductVersion.cMessage(1498347)] = lcDealer;
                    loDT1.Rows[lnV][ProductVersion.cMessage(1498364)] = lcTeamleader;
                    loDT1.Rows[lnV][ProductVersion.cMessage(1498381)] = lcCurdealer;
                }
                // After AcceptChanges the rewritten rows count as unchanged, so later change
                // tracking on the returned table does not report the decrypted values as edits.
                loDT1.AcceptChanges();
                // Adding loDT1 first fixes it at index 0 and loReturndata at index 1.
                loDataset.Tables.Add(loDT1);
                loDataset.Tables.Add(loReturndata);
                // The connection is closed on success as well, so each call uses up the caller's
                // open connection.
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The status message reports the row count of loReturndata only, not loDT1.
                loVelmera.gcErrormessage = ProductVersion.cMessage(689) + loReturndata.Rows.Count.ToString();
                return loDataset;
            }
            catch (Exception e)
            {
                // lnError stays 0 unless the stack trace holds the pattern at a position after the
                // start.
                int lnError = 0;
                if (Regex.IsMatch(e.StackTrace, ProductVersion.cMessage(696)))
                {
                    // When the pattern matches after index 0, the text six characters past the
                    // first marker is parsed as an integer. A match at index 0 leaves lnError at
                    // 0.
                    if (Conversion.Val(Regex.Match(e.StackTrace, ProductVersion.cMessage(696)).Index) > 0) lnError = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf(ProductVersion.cMessage(707), 0) + 6));
                }
                // The message joins a fixed prefix, the exception text, this method's name and
                // lnError. It replaces any message set earlier in the call.
                loVelmera.gcErrormessage = ProductVersion.cMessage(720) + e.Message + Environment.NewLine + ProductVersion.cMessage(767) + System.Reflection.MethodBase.GetCurrentMethod().Name + ProductVersion.cMessage(786) + lnError;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                // The log entry gets the stack trace, the new message, the firm number, the user
                // id joined to the login IP address, and the last command text built. That text
                // shows the second query if the failure came after the second query was built.
                loVelmera.WriteToErrorLog(ProductVersion.cMessage(1498398), e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcErrormessage);
                // Null is the failure signal to callers, and the details are left in
                // loVelmera.gcErrormessage and the error log.
                return null;
            }
        }
    }

}
