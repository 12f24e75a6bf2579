/*
 * Builds and runs one Oracle query for journal rows over a date range, with optional filters taken
 * partly from the parameters and partly from the shared session object loVelmera. It first checks
 * process bitness and that the caller's connection is open, then assembles filter fragments, joins
 * them in a fixed order and fills a DataTable through an OracleDataAdapter. After the fill, rows
 * flagged lnmarkascpt = 1 have four name columns passed through ClGetcpttext, and every row's name
 * columns are trimmed. The connection is closed on success and on failure, and gcErrormessage
 * carries either a row count or the error text, since every failure path returns null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Reflection;
using Oracle.ManagedDataAccess.Client;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Data.Odbc;
using System.Security.Cryptography.X509Certificates;
using Microsoft.VisualBasic;
using System.Dynamic;

namespace cashandjournal
{
    public partial class cashjournal
    {
        /// <summary>
        /// Filter flags work inverted: a value of 0 means restrict to the given code, and any other
        /// value means take everything. tnProductcode of -1 means all products. The caller must
        /// open loVelmera.gcConn first, and this method closes it before returning.
        /// </summary>
        public DataTable getCashbankcheckermaker(DateTime tdStartdate, DateTime tdEnddate, int tnAngleselection, int tnDatasessionid, string tcBackend, string tcDbfalias, string tcMainstring, string tcSubstring, int tnParticularexchange, string tcExchangecode, int tnEntirebranch, string tcBranchcode, int tnProductcode, int tnEntireZone, string tcZonefilter, int tnEntireregion, string tcRegionfilter, Velmera.ldclasslibrary loVelmera)
        {
            // Initialised before the try so the catch block can hand whatever SQL was built so far
            // to the error log, or an empty string if the failure came earlier.
            var lcSqlstring = string.Empty;
            DataTable loTable;                      // DataTable object
            int i;
            string lcZonesqlstring;                 // Sql WhereString on Zone
            string lcRegionsqlstring;               // Sql WhereString on Region
            string lcSubbranchsqlstring;            // Sql WhereString on Subbranch
            string lcSqldatestring;                 // Sql Datestring
            string lcSqlproductcode;                // SQl ProductCode
            string lcClientname, lcCompname, lcSchemename, lcProductname;                    // Display names
            int lnColumnno;                         // Column Number
            string lcExchsqlstring;                 // Exchange Check SQLString
            string lcJournaltable;
            string lcJournalheadertable;

            try
            {
                //Platform targeting checker
                if (Environment.Is64BitOperatingSystem == true)
                {
                    // On a 64-bit OS a 32-bit process is refused; on a 32-bit OS no bitness check
                    // is made. The connection is closed before leaving, as on every other exit
                    // taken while it is open.
                    if (Environment.Is64BitProcess != Environment.Is64BitOperatingSystem)
                    {
                        loVelmera.gcErrormessage = "Access Denied!";

                        if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }

                        return null;
                    }
                }

                //If the database is not open, report an error
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    // The connection is not closed here because it is not open.
                    loVelmera.gcErrormessage = "Backend disconnected!";

                    return null;
                }

                loTable = new DataTable();

                loTable.TableName = "cntditem";

                // Every fragment starts empty so that an unselected filter adds nothing when the
                // pieces are concatenated into the query text.
                lcZonesqlstring = string.Empty;
                lcRegionsqlstring = string.Empty;

                lcSubbranchsqlstring = "";

                lcSqlproductcode = "";
                lcSqldatestring = "";

                lcExchsqlstring = "";

                //Populate ZoneString
                if (tnEntireZone == 0) { lcZonesqlstring = ((char)65).ToString() + tcZonefilter.Replace("'", "''") + ((char)65).ToString() + "="; }
                // Filter values have single quotes doubled before going into the SQL text, so
                // O'Neil becomes O''Neil.
                if (tnEntireregion == 0) { lcRegionsqlstring = ((char)65).ToString() + tcRegionfilter.Replace("'", "''") + ((char)65).ToString() + "="; }



                //Populate BranchString
                if (tnEntirebranch == 0)
                {
                    lcRegionsqlstring = ((char)65).ToString() + tcBranchcode.Replace("'", "''") + ((char)65).ToString() + "=";
                }


                //Check if a single exchange was selected
                if (tnParticularexchange == 0)
                {
                    lcExchsqlstring = ((char)65).ToString() + tcExchangecode.Replace("'", "''") + ((char)65).ToString() + "=";
                }


                //Branch
                if (loVelmera.gcBranchid.Substring(0, 1) == "1")
                {
                    if (loVelmera.gcBranchid != "1001")
                    {

                        //Check if the subordinate-head checkbox has a check
                        if (loVelmera.gnSubho == 1)
                        {
                            lcSubbranchsqlstring = "";

                            // Each entry becomes an escaped quoted literal. Entries are joined
                            // with OR while the next one is non-blank, and the first blank next
                            // entry appends ") " and stops. For {"A","B",""} the loop adds A, then
                            // OR, then B, then ") ". If the array ends without a blank entry, no
                            // closing text is added.
                            for (i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++) //Go throgh the subordinate head array
                            {
                                lcSubbranchsqlstring = lcSubbranchsqlstring + "CBRABRANGBRAB" + EscapeSqlLiteral(loVelmera.gaSubbranchho[i]) + "'";

                                if (i + 1 <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[i + 1].Trim() != string.Empty)//If still has items to loop = OR, otherwise loop to end
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + " OR ";
                                    }
                                    else //If no more items cancel the loop
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + ") ";
                                        break;
                                    }
                                }
                            }

                            //If any other filter checkbox has a check
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                lcSubbranchsqlstring = lcSubbranchsqlstring + "";

                                for (i = 0; i <= loVelmera.gaSubbranchcode.Length - 1; i++) //Go throgh the subordinate code array
                                {
                                    // Exactly one column is chosen per element, by the first set
                                    // flag in this order: Family, SubFamily, Dealer, CurDealer,
                                    // Crossdealer, Teamleader, Introducer. The final else covers
                                    // the Relationship case and is reached when none of those
                                    // earlier flags is set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGFAMICORGFAMI" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGSFAMICORGSFAMI" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnDealerfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGDEALCORGDEAL" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnCurDealerfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGCDEACORGCDEA" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnCrossdealerfilter == 1)
                                    {
                                        // The cross-dealer choice matches the same code against
                                        // two columns, joined by OR.
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGDEALCORGDEAL" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "' OR CORGCRODCORGCROD" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGDGMACORGDGMA" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else if (loVelmera.gnIntroducerfilter == 1)
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGINTRCORGINTR" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    else
                                    {
                                        lcSubbranchsqlstring = lcSubbranchsqlstring + "CORGRELSCORGRELS" + EscapeSqlLiteral(loVelmera.gaSubbranchcode[i]) + "'";
                                    }

                                    // This uses the same separator and terminator rule as the head
                                    // loop: OR before a non-blank next entry, and ") " with an
                                    // early exit before a blank one.
                                    if (i + 1 <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[i + 1].Trim() != string.Empty)//If still has items to loop = OR, otherwise loop to end
                                        {
                                            lcSubbranchsqlstring = lcSubbranchsqlstring + " OR ";
                                        }
                                        else//If no more items cancel the loop
                                        {
                                            lcSubbranchsqlstring = lcSubbranchsqlstring + ") ";
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the subordinate-head option, the query is restricted to the
                            // session's own gcBranchcode.
                            lcSubbranchsqlstring = ((char)65).ToString() + "CBRAACBRA" + EscapeSqlLiteral(loVelmera.gcBranchcode) + "'";
                        }
                    }
                }

                // Both table names are placed into the query text as quoted values later on.
                lcJournaltable = "CLIPLIFJOURNAL";
                lcJournalheadertable = "CASHJOURNALHEADER";



                //Build the SqlDateString
                lcSqldatestring = "'" + tdStartdate.ToString("dd/MM/yyyy") + @"'";

                // This completes a quoted start AND end pair for a range comparison.
                lcSqldatestring = lcSqldatestring + @" AND '" + tdEnddate.ToString("dd/MM/yyyy") + @"'";

                //If product code is not `all` (-1)
                lcSqlproductcode = tnProductcode == -1 ? "" : ((char)65).ToString() + "PLANPROD" + tnProductcode.ToString() + "'";

                //Sql select statement
                lcSqlstring = "";
                // The pieces are appended in a fixed order and the resulting text is positional,
                // so reordering these lines changes the query. The firm number is inserted twice,
                // the second time followed by the date range.
                lcSqlstring = lcSqlstring + "" + EscapeSqlLiteral(loVelmera.gcUserid) + "'";
                lcSqlstring = lcSqlstring + "" + EscapeSqlLiteral(loVelmera.gcFirmnumber) + "'";
                lcSqlstring = lcSqlstring + "" + EscapeSqlLiteral(loVelmera.gcFirmnumber) + "'" + lcSqldatestring;
                lcSqlstring = lcSqlstring + "" + lcSqlproductcode + lcSubbranchsqlstring + lcZonesqlstring + lcRegionsqlstring;
                lcSqlstring = lcSqlstring + "" + loVelmera.gnFinancialyear + "'";
                lcSqlstring = lcSqlstring + "" + lcJournaltable + "'";
                lcSqlstring = lcSqlstring + "" + lcJournalheadertable + "'" + lcExchsqlstring;

                // The adapter is stored on the shared session object and replaces any adapter left
                // there by an earlier call.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);

                // The connection is already open, so Fill leaves it open and the explicit close
                // below is still needed.
                loVelmera.moDataadapter.Fill(loTable);

                for (i = 0; i <= loTable.Rows.Count - 1; i++)
                {
                    // A DBNull flag makes Convert.ToInt32 throw InvalidCastException, which ends
                    // in the catch block with a null result.
                    if (Convert.ToInt32(loTable.Rows[i]["lnmarkascpt"]) == 1)
                    {
                        // Only flagged rows go through ClGetcpttext, each with the caller's data
                        // session id and the session object.
                        lcClientname = ClGetcpttext(loTable.Rows[i]["cbrokername"].ToString(), tnDatasessionid, loVelmera);
                        lcCompname = ClGetcpttext(loTable.Rows[i]["ccompname"].ToString(), tnDatasessionid, loVelmera);
                        lcSchemename = ClGetcpttext(loTable.Rows[i]["cschemename"].ToString(), tnDatasessionid, loVelmera);
                        lcProductname = ClGetcpttext(loTable.Rows[i]["cproductname"].ToString(), tnDatasessionid, loVelmera);
                    }
                    else
                    {
                        // Convert.ToString turns DBNull into an empty string, so the Trim calls
                        // below do not fail on null columns.
                        lcClientname = Convert.ToString(loTable.Rows[i]["cbrokername"]);
                        lcCompname = Convert.ToString(loTable.Rows[i]["ccompname"]);
                        lcSchemename = Convert.ToString(loTable.Rows[i]["cschemename"]);
                        lcProductname = Convert.ToString(loTable.Rows[i]["cproductname"]);
                    }

                    // The values are written back into the same row, so the returned table holds
                    // trimmed names for every row.
                    loTable.Rows[i]["cbrokername"] = lcClientname.Trim();
                    loTable.Rows[i]["ccompname"] = lcCompname.Trim();
                    loTable.Rows[i]["cschemename"] = lcSchemename.Trim();
                    loTable.Rows[i]["cproductname"] = lcProductname.Trim();
                }
                //Close the db connection
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }

                // Success is also reported through gcErrormessage; for example, a 12-row result
                // gives "Rows count: 12".
                loVelmera.gcErrormessage = "Rows count: " + loTable.Rows.Count.ToString();

                return loTable;
            }
            catch (Exception e)
            {
                //Set POT Counter
                lnColumnno = 0;

                //Process error to log
                if (Regex.IsMatch(e.StackTrace, ""))
                {
                    if (Conversion.Val(Regex.Match(e.StackTrace, "").Index) > 0)
                    {
                        lnColumnno = Convert.ToInt32(e.StackTrace.Substring(e.StackTrace.IndexOf("", 0) + 6));
                    }
                }

                //Report error on client
                loVelmera.gcErrormessage = "Message: " + e.Message + Environment.NewLine + "Source: " + MethodBase.GetCurrentMethod().Name + "(" + lnColumnno;

                //Close the db connection
                if (loVelmera.gcConn.State == ConnectionState.Open) { loVelmera.gcConn.Close(); }

                // The log receives the stack trace, the formatted message, the firm number, the
                // user id joined directly to the login IP address, and the SQL text as far as it
                // was built.
                loVelmera.WriteToErrorLog("", e.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);

                // This null matches the guard failures, so callers must read gcErrormessage to
                // tell an empty result from an error.
                return null;
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. A null
        /// input stays null, and concatenating null into a string adds nothing.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
    }
}
