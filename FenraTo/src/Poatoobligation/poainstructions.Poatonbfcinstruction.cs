/*
 * Builds a list of sell instructions for client holdings on one process date. It first checks the
 * process bitness, the open connection, the client master entry, the settlement master, the
 * financial-year range and the market-cap percentage, in that order, and stops at the first one
 * that fails. It then builds an Oracle query that, for each client account and security, works out
 * a quantity to retain and a left-over obligation quantity. Branch and dealer restrictions from
 * the session object are added to that query as SQL text. Each helper lookup reports success
 * through the shared message field, which is checked before the next step runs.
 */
using System;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Velmera;
using LdAddon;
using Ldmasters;
using System.Data.OleDb;


namespace Poatoobligation
{
    public partial class poainstructions
    {

        /// <summary>
        /// Returns null on every failure, with the reason left in loVelmera.gcErrormessage; on
        /// success gcErrormessage starts with "No Problem" followed by the row count. The shared
        /// connection must arrive open and is closed on every exit path, so a caller running
        /// another query afterwards has to reopen it.
        /// </summary>
        public DataTable poatonbfcinstruction(Int32 tnDatasessionid, DateTime tdPoadate, string tcTransfercritieria, DateTime tdExecutiondate, string tcExchangecode, string tcBooktypecode, Int32 tnSettlement, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, Int32 tnBenapprovedscrips,string tcBendpid,string tcBendpcode,string tcSecuritiesFirmnumber,Double tnMarketcap)
        {
            // The bitness check runs only on a 64-bit OS, where a 32-bit process returns null with
            // the connection closed; on a 32-bit OS the check is skipped.
            if (Environment.Is64BitOperatingSystem)
            {
                if (!Environment.Is64BitProcess)
                {
                    loVelmera.gcErrormessage = "Please Check 32 bit Oracle Client components are installed.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
            }

            // This exit leaves the connection alone, since it is already not open.
            if (loVelmera.gcConn.State != ConnectionState.Open)
            {
                loVelmera.gcErrormessage = "Database Connection is Closed";
                return null;
            }
            DataTable laTradingDetails = new DataTable();
            DataTable lasetupparameterattributes = new DataTable();
            DataTable laallsettlementmaster = new DataTable();
            DataTable laBenmaster = new DataTable();
            string lcSql = string.Empty;
            // The value is passed to getBenmaster as it stands here and is changed before the
            // settlement lookup; what it selects is decided inside those helpers.
            Int32 ln_Mask = 2;
            Int32 nlForGrid = 1;
            string lcbranchfilter = "", lcdealerfilter = "", lcsubbranchfilter = "";
            // One index is shared by the branch loop and the dealer loop, and is reset before the
            // second loop.
            Int32 lcnt = 0;
            // Only the catch block assigns this.
            Int32 lcntrecords;
            try
            {
                // Both codes default to empty when null and have single quotes doubled before
                // going into the filter text, so O'Neil becomes O''Neil and stays one SQL string
                // literal; the columns are trimmed before comparison.
                laBenmaster = loLdAddon.getBenmaster(ln_Mask, nlForGrid, "*", "and trim(bendpcode)='" + (tcBendpcode ?? "").Replace("'", "''") + "' and trim(benaccountid)='" + (tcBendpid ?? "").Replace("'", "''") + "'", "", "benaccountid", loVelmera);
                // Helpers mark success with a message that starts with "No", as in "No Problem";
                // any other start counts as failure, and the helper's own message is kept for the
                // caller.
                if (loVelmera.gcErrormessage.Substring(0, 2) != "No")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // The lookup succeeded, so an empty table means no client matches the given
                // account and DP codes.
                if (laBenmaster.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Client account " + tcBendpid + " to " + tcBendpid + " does not exist in the Client Master.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                ln_Mask = 5;
                // The settlement lookup gets the current time as its date argument.
                laallsettlementmaster = loLdAddon.getSettlementmaster(tnDatasessionid, ln_Mask, tcExchangecode, tcBooktypecode, tnSettlement, DateTime.Now, loVelmera);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "No")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Only the presence of settlement rows is required here.
                if (laallsettlementmaster.Rows.Count == 0)
                {
                    loVelmera.gcErrormessage = "Settlement Master fields are empty for the Settlment No and Book Type Inputted.Please update Settlement Master.";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // An empty parameter table makes Rows[0] below throw, and that exception goes to
                // the catch block.
                lasetupparameterattributes = loVelmera.getsetupparameters(tnDatasessionid, 5);
                if (loVelmera.gcErrormessage.Substring(0, 2) != "No")
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                // Both bounds are inclusive and time of day counts, so if enddatevl is midnight on
                // the last day, an execution date later that same day is rejected.
                if (tdExecutiondate < Convert.ToDateTime(lasetupparameterattributes.Rows[0]["startdatevl"]) || tdExecutiondate > Convert.ToDateTime(lasetupparameterattributes.Rows[0]["enddatevl"]))
                {
                    loVelmera.gcErrormessage = "Date Not in Financial Year Range of " + Convert.ToString(Convert.ToDateTime(lasetupparameterattributes.Rows[0]["startdatevl"])) + " to " + Convert.ToString(Convert.ToDateTime(lasetupparameterattributes.Rows[0]["enddatevl"]));
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }
                // Both 0 and 100 are accepted; the value is later used in the query as a
                // percentage to retain.
                if (tnMarketcap < 0 || tnMarketcap > 100)
                {
                    loVelmera.gcErrormessage = "Market Cap should be a numeric value between 0 to 100";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                lcbranchfilter = "";
                lcsubbranchfilter = "";
                lcdealerfilter = "";
                // Filters are built only for branch ids starting with "H" other than exactly "HO";
                // for "HO" or any other branch all three stay empty, and the query has no branch
                // restriction.
                if (loVelmera.gcBranchid.Substring(0, 1) == "H" && loVelmera.gcBranchid != "HO")
                {
                    if (loVelmera.gnSubho == 1) /// It's Subho or Not
                    {
                        lcbranchfilter = "AND(";
                        lcsubbranchfilter = "AND(";
                        // The sub-branch arrays may contain trailing empty entries. Building stops
                        // at the first blank entry that follows a real one, and the group is
                        // closed there. If the array has no blank entry, the group is closed
                        // after the last entry.
                        for (lcnt = 0; lcnt <= loVelmera.gaSubbranchho.Length - 1; lcnt++)
                        {
                            // Example: entries {"B1","B2",""} give "AND(CLIENT1.COA='B1' OR
                            // CLIENT1.COA='B2')", and the sub-branch filter is built the same way
                            // on client1.subcoa.
                            lcbranchfilter = lcbranchfilter + "CLIENT1.COA='" + loVelmera.gaSubbranchho[lcnt] + "'";
                            lcsubbranchfilter = lcsubbranchfilter + "client1.subcoa='" + loVelmera.gaSubbranchho[lcnt] + "'";
                            if ((lcnt + 1) <= (loVelmera.gaSubbranchho.Length - 1))
                            {
                                if (loVelmera.gaSubbranchho[lcnt + 1].Trim() != String.Empty)
                                {
                                    lcbranchfilter = lcbranchfilter + " OR ";
                                    lcsubbranchfilter = lcsubbranchfilter + " OR ";
                                }
                                else
                                {
                                    lcbranchfilter = lcbranchfilter + ")";
                                    lcsubbranchfilter = lcsubbranchfilter + ")";
                                    break;
                                }
                            }
                            else
                            {
                                lcbranchfilter = lcbranchfilter + ")";
                                lcsubbranchfilter = lcsubbranchfilter + ")";
                            }
                        }
                        // Any one of the seven flags turns on the dealer filter. When several are
                        // set, the first match in the chain picks the column: dlr1,
                        // rewrite_dealer, csacode, curcsacode, teamleader, introducer. relmgr is
                        // used only when the relationship flag alone applies.
                        if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                        {
                            lcnt = 0;
                            lcdealerfilter = lcdealerfilter + "AND(";
                            // This loop closes the group on the same rule as the branch loop, here
                            // over gaSubbranchcode.
                            for (lcnt = 0; lcnt <= loVelmera.gaSubbranchcode.Length - 1; lcnt++)
                            {
                                if (loVelmera.gnFamilyfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "dlr1 ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else if (loVelmera.gnSubFamilyfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "rewrite_dealer ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else if (loVelmera.gnDealerfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "csacode ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else if (loVelmera.gnCurDealerfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "curcsacode ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else if (loVelmera.gnTeamleaderfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "teamleader ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else if (loVelmera.gnIntroducerfilter == 1)
                                {
                                    lcdealerfilter = lcdealerfilter + "introducer ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                else
                                {
                                    lcdealerfilter = lcdealerfilter + "relmgr ='" + loVelmera.gaSubbranchcode[lcnt] + "'";
                                }
                                if ((lcnt + 1) <= (loVelmera.gaSubbranchcode.Length - 1))
                                {
                                    if (loVelmera.gaSubbranchcode[lcnt + 1].Trim() != String.Empty)
                                    {
                                        lcdealerfilter = lcdealerfilter + " OR ";
                                    }
                                    else
                                    {
                                        lcdealerfilter = lcdealerfilter + ")";
                                        break;
                                    }
                                }
                                else
                                {
                                    lcdealerfilter = lcdealerfilter + ")";
                                }
                            }
                        }
                    }
                    else
                    {
                        // For an H-branch that is not a sub-HO, a single equality on gcBranchcode
                        // is used and the dealer filter stays empty.
                        lcbranchfilter = "AND CLIENT1.COA='" + loVelmera.gcBranchcode + "'";
                        lcsubbranchfilter = "AND client1.subcoa='" + loVelmera.gcBranchcode + "'";
                    }
                }

                lcSql = string.Empty;
                lcSql = lcSql + "SELECT * FROM (";
                lcSql = lcSql + "SELECT CLIENT1.SUBCOA AS SUBBRANCH,CLIENT1.FAMILY AS FAMILY,CLIENT1.BTCLACCOUNT,";
                lcSql = lcSql + "ltrim(rtrim(client1.shortname)) shortname, 'A' INSTRUCTION_TYPE,'SELL' securities,";
                lcSql = lcSql + "CLIENT1.AGREEVALUE ,";
                lcSql = lcSql + "OB.SECURITY_CODE,";
                // Total is the summed intention quantity plus the held quantity, with nulls as 0;
                // retain is round(max(total,0)*cap/100), and obligation is max(total-retain,0).
                // Example: 30+20=50 at cap 25 gives 12.5, which rounds to 13 retained and leaves
                // 37. The invariant culture keeps a cap of 12.5 as "12.5" in the SQL text.
                lcSql = lcSql + "GREATEST(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0) - round(greatest(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0),0) * "+ tnMarketcap.ToString(System.Globalization.CultureInfo.InvariantCulture)+" / 100),0) as OBL_QUANTITY,";
                lcSql = lcSql + "round(greatest(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0),0) * " + tnMarketcap.ToString(System.Globalization.CultureInfo.InvariantCulture) + " / 100) as RETAIN_QUANTITY,";
                lcSql = lcSql + "holdbal.bendpid AS SELLERBENDPID,";
                lcSql = lcSql + "OB.PROCSBEGINDATE,";
                lcSql = lcSql + "OB.FIRMNUMBER ";
                lcSql = lcSql + "from axix.comm_client_accounts client1 ";
                lcSql = lcSql + "inner join ";
                // Beginning quantities are summed for each account, product, security, firm and
                // process date, for the bound firm number only.
                lcSql = lcSql + "(select account_code,product_code,security_code,firmnumber,procsbegindate,sum(BEGINNINGQUANTITY) accounttotsharecount from axix.INTENTIONSTATUS ";
                lcSql = lcSql + "where firmnumber=:firmnumber ";
                lcSql = lcSql + "group by account_code,product_code,security_code,firmnumber,procsbegindate)OB ";
                lcSql = lcSql + "on client1.account_code=OB.account_code ";
                // Blank or null product codes always qualify, and 'TRADE' is added only when
                // approved scrips are requested. The ')' that starts the next append closes either
                // this IN list or the approved-scrips subquery, depending on the flag.
                lcSql = lcSql + "and nvl(trim(OB.product_code),' ') in (' '" + ((tnBenapprovedscrips == 1) ? ",'TRADE'" : "");
                if (tnBenapprovedscrips == 1)
                {
                    lcSql = lcSql + ") and OB.security_code in (select security_code from axix.BENAPPROVEDSCRIPS ";
                    lcSql = lcSql + "where nvl(approved,'N')='Y'";
                }
                // Holdings are summed per security for the DP id bound to tcSecuritiesFirmnumber;
                // the left join keeps securities with no holding, and their hldquantity is then
                // treated as 0.
                lcSql = lcSql + ") left join (select security_code,bendpid,sum(quantity) hldquantity from axix.holdings where bendpid=:securitiesfirmnumber group by security_code,bendpid)holdbal ";
                // This part compares against a literal built from tdPoadate as dd-MM-yyyy, which
                // drops the time; the second part binds tdPoadate.Date, so both test the same day.
                lcSql = lcSql + "on trim(OB.security_code)=holdbal.security_code where OB.procsbegindate=to_date('" + tdPoadate.ToString("dd-MM-yyyy") + "','dd-mm-yyyy') ";
                lcSql = lcSql + "and client1.firmnumber=:firmnumber ";
                // Each filter fragment begins with AND, so an empty fragment leaves the WHERE
                // clause unchanged.
                lcSql = lcSql + "AND CLIENT1.AGREEVALUE>0 " + lcbranchfilter + lcdealerfilter;
                // Accounts whose BTCLACCOUNT is null, blank or a literal 'X' are left out, because
                // Oracle trims an all-blank value to null and NVL then makes it 'X'.
                lcSql = lcSql + " AND NVL(TRIM(CLIENT1.BTCLACCOUNT),'X')<>'X' ";
                if (tnBenapprovedscrips == 1)
                {
                    // With approved scrips requested, a row whose security has a holding must be
                    // approved, and rows with no holding are kept.
                    lcSql = lcSql + "AND (holdbal.security_code is null or holdbal.security_code in ";
                    lcSql = lcSql + "(select security_code from axix.BENAPPROVEDSCRIPS where nvl(approved,'N')='Y')) ";
                }
                // The second branch differs from the first. It has no dealer filter, and it
                // filters on sub-branch rather than branch. Because UNION removes duplicates, a
                // row matching both parts appears once.
                lcSql = lcSql + "UNION ";
                lcSql = lcSql + "SELECT CLIENT1.SUBCOA AS SUBBRANCH,CLIENT1.FAMILY AS FAMILY,CLIENT1.BTCLACCOUNT,";
                lcSql = lcSql + "ltrim(rtrim(client1.shortname)) shortname, 'A' INSTRUCTION_TYPE,'SELL' securities,";
                lcSql = lcSql + "CLIENT1.AGREEVALUE ,";
                lcSql = lcSql + "OB.SECURITY_CODE,";
                lcSql = lcSql + "GREATEST(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0) - round(greatest(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0),0) * " + tnMarketcap.ToString(System.Globalization.CultureInfo.InvariantCulture) + " / 100),0) as OBL_QUANTITY,";
                lcSql = lcSql + "round(greatest(NVL(ob.accounttotsharecount,0) + NVL(holdbal.hldquantity,0),0) * " + tnMarketcap.ToString(System.Globalization.CultureInfo.InvariantCulture) + " / 100) as RETAIN_QUANTITY,";
                lcSql = lcSql + "holdbal.bendpid AS SELLERBENDPID,OB.PROCSBEGINDATE,OB.FIRMNUMBER ";
                lcSql = lcSql + "from axix.comm_client_accounts client1 inner join ";
                lcSql = lcSql + "(select account_code,product_code,security_code,firmnumber,procsbegindate,sum(BEGINNINGQUANTITY) accounttotsharecount from axix.INTENTIONSTATUS ";
                lcSql = lcSql + "where firmnumber=:firmnumber ";
                lcSql = lcSql + "group by account_code,product_code,security_code,firmnumber,procsbegindate)OB ";
                lcSql = lcSql + "on client1.account_code=OB.account_code ";
                // The product filter and the approved-scrips subquery go into one expression here,
                // and the trailing ")" closes whichever of the two is still open.
                lcSql = lcSql + "and nvl(trim(OB.product_code),' ') in (' '" + ((tnBenapprovedscrips == 1) ? ",'TRADE') and OB.security_code in (select security_code from axix.BENAPPROVEDSCRIPS where nvl(approved,'N')='Y'" : "") + ") ";
                lcSql = lcSql + "left join (select security_code,bendpid,sum(quantity) hldquantity from axix.holdings ";
                lcSql = lcSql + "where bendpid=:securitiesfirmnumber ";
                lcSql = lcSql + "group by security_code,bendpid)holdbal on trim(OB.security_code)=holdbal.security_code where OB.procsbegindate=:poadate ";
                // Only the sub-branch filter applies here, and this part has no approval condition
                // on the holdings side.
                lcSql = lcSql + "and client1.firmnumber=:firmnumber AND CLIENT1.AGREEVALUE>0 " + lcsubbranchfilter;
                lcSql = lcSql + " AND NVL(TRIM(CLIENT1.BTCLACCOUNT),'X')<>'X' ";
                lcSql = lcSql + ") ";
                // The outer filter runs on the combined rows, so rows where the retained part
                // covers everything are dropped; a cap of 100 makes obligation 0 for every row,
                // which ends in "No Record Found".
                lcSql = lcSql + "WHERE OBL_QUANTITY>0 ";
                lcSql = lcSql + "ORDER BY FAMILY";
                // The adapter is stored on the shared object and replaces any earlier one there.
                // Name binding is needed because :firmnumber appears four times but is added only
                // once.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSql, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                // A null firm number binds as DBNull, and the firm comparisons then match no rows.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("firmnumber", (object)loVelmera.gcFirmnumber ?? DBNull.Value);
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("securitiesfirmnumber", (object)tcSecuritiesFirmnumber ?? DBNull.Value);
                // :poadate is used only by the second query part.
                loVelmera.moDataadapter.SelectCommand.Parameters.Add("poadate", tdPoadate.Date);
                loVelmera.moDataadapter.Fill(laTradingDetails);
                if (laTradingDetails.Rows.Count == 0)
                {
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    // This message also starts with "No", so a caller must test for null and not
                    // only the prefix.
                    loVelmera.gcErrormessage = "No Record Found";
                    return null;
                }
                // For example, 42 rows give "No Problem 42".
                loVelmera.gcErrormessage = "No Problem " + laTradingDetails.Rows.Count.ToString();
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return laTradingDetails;
            }
            catch (Exception e)
            {
                lcntrecords = 0;
                // This tries to extract a number from the stack trace text that follows the first
                // "at". If that text is not numeric, lcntrecords is left at 0.
                if (Regex.IsMatch(e.StackTrace, "at"))
                {
                    if (Regex.Match(e.StackTrace, "at").Index > 0)
                    {
                        Int32.TryParse(e.StackTrace.Substring(e.StackTrace.IndexOf("at", 0) + 6), out lcntrecords);
                    }
                }
                // The message joins the exception text, the method name found by reflection and
                // the parsed number. The log entry also records the stack trace, firm, user and
                // the SQL built so far, which is empty if the failure came before the query was
                // built.
                loVelmera.gcErrormessage = "On Line No.- " + e.Message + System.Environment.NewLine + "In Function: " + MethodInfo.GetCurrentMethod().Name + "() " + lcntrecords;
                loVelmera.WriteToErrorLog("Backend", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, lcSql);
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }
                return null;
            }
        }
    }
}
