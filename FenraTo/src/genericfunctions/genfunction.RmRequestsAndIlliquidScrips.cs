/*
 * Reads rows from an Oracle connection held on the Velmera.ldclasslibrary object passed in, and
 * returns them as a DataTable. Each method rejects a 32-bit process on a 64-bit OS and a
 * connection that is not already open. It then builds one SQL text by appending pieces in order,
 * fills a new table through an OracleDataAdapter stored on that same object, and closes the
 * connection if it is open. Both success and failure are reported through gcErrormessage on that
 * object. A failure is also written with WriteToErrorLog and returns null, so callers must reopen
 * the connection before each later call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using Oracle.ManagedDataAccess.Client;
using Microsoft.VisualBasic;
using Velmera;
using System.Reflection;


namespace genericfunctions
{
    public partial class genfunction
    {
        // #Generic function 
        // #Cursor type specification removed for literate portability
        // FunctionName : Rmmessagerequest
        // Created      : 05/08/2021
        // Purpose      : Gets RM Messages
        public System.Data.DataTable Rmmessagerequest(string tcStatus, Velmera.ldclasslibrary loVelmera)
        {
            // Declared outside the try so the catch block can pass whatever query text was built
            // so far to the error log.
            var vQuery = string.Empty;
            System.Data.DataTable loResulttable = default;
            string branchOrHOFilter = string.Empty;
            // cnt is reused: first as the loop index while building the filter, then in the catch
            // as the number pulled from the stack trace. cs receives the row count from Fill.
            var cnt = default(int); var cs = default(int);
            try
            {
                // Here the bitness check runs before the open-state check, and it closes the
                // connection before returning null.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = IN.String(205);
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }
                // No Close is needed on this path, since the connection is not open; the caller
                // sees IN.String(1) in gcErrormessage.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = IN.String(1);
                    return null;
                }
                loResulttable = new System.Data.DataTable();
                branchOrHOFilter = String.Empty;
                // The branch filter is built only when the first character of gcBranchid matches
                // this piece and gcBranchid is not the whole value on the next line. In every
                // other case branchOrHOFilter stays empty. An empty gcBranchid makes Substring
                // throw, which goes to the catch and returns null.
                if (loVelmera.gcBranchid.Substring(0, 1) == IN.String(1377))
                {
                    if (loVelmera.gcBranchid != IN.String(1380))
                    {
                        // #multi branch splt
                        if (loVelmera.gnSubho == 1)
                        {
                            // When gnSubho is 1, the filter is a list over gaSubbranchho.
                            // Otherwise it is the single piece built around gcBranchcode in the
                            // else branch below.
                            cnt = 0;
                            branchOrHOFilter = IN.String(1391);
                            // Each entry is appended with the same prefix and suffix. A joining
                            // piece goes between entries, and a closing piece follows the last.
                            // Only the lookahead checks for blanks, so entry 0 is used even if
                            // blank. Example {"A","B",""}: cnt 0 appends A and the joiner because
                            // "B" is non-blank; cnt 1 appends B, sees the blank next entry,
                            // appends the closer and breaks. The result is opener, A, joiner, B,
                            // closer. An empty array appends no entries and no closer.
                            for (cnt = 0; cnt <= loVelmera.gaSubbranchho.Length - 1; cnt++)
                            {
                                branchOrHOFilter = branchOrHOFilter + IN.String(647411) + loVelmera.gaSubbranchho[cnt] + IN.String(684);
                                if ((cnt + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[cnt + 1].Trim() != string.Empty)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(1466);
                                    else
                                    {
                                        branchOrHOFilter = branchOrHOFilter + IN.String(1475);
                                        break;
                                    }
                                }
                                else
                                    branchOrHOFilter = branchOrHOFilter + IN.String(1475);
                            }

                            // A second list over gaSubbranchcode is appended only when at least
                            // one of the seven flags equals 1.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1)
                            {
                                // #filter only
                                cnt = 0;
                                branchOrHOFilter = branchOrHOFilter + IN.String(1391); // # (1,2
                                cnt = 0;
                                for (cnt = 0; cnt <= loVelmera.gaSubbranchcode.Length - 1; cnt++)
                                {
                                    // Only one prefix applies to the whole list. The first flag
                                    // equal to 1 wins, in the order Family, SubFamily, Dealer,
                                    // CurDealer, Teamleader, Introducer. The final else is reached
                                    // only when gnRelationshipfilter alone is set.
                                    if (loVelmera.gnFamilyfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2041) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else if (loVelmera.gnSubFamilyfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2074) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else if (loVelmera.gnDealerfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2113) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else if (loVelmera.gnCurDealerfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(647485) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else if (loVelmera.gnTeamleaderfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2203) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else if (loVelmera.gnIntroducerfilter == 1)
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2303) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    else
                                        branchOrHOFilter = branchOrHOFilter + IN.String(2354) + loVelmera.gaSubbranchcode[cnt] + IN.String(684);
                                    // The joiner, closer and break on the first blank entry work
                                    // exactly as in the gaSubbranchho loop above.
                                    if ((cnt + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[cnt + 1].Trim() != string.Empty)
                                            branchOrHOFilter = branchOrHOFilter + IN.String(1466);
                                        else
                                        {
                                            branchOrHOFilter = branchOrHOFilter + IN.String(1475);
                                            break;
                                        }
                                    }
                                    else
                                        branchOrHOFilter = branchOrHOFilter + IN.String(1475);
                                }
                            }
                        }
                        else
                            branchOrHOFilter = IN.String(647534) + loVelmera.gcBranchcode + IN.String(684);
                    }
                }
                // #Fill is thowing error in cursor
                vQuery = vQuery + IN.String(3235641);
                // The statement exists only as the full concatenation, so adding, dropping or
                // reordering a piece changes the SQL that reaches Oracle.
                vQuery = vQuery + IN.String(3235766);
                vQuery = vQuery + IN.String(3235916);
                vQuery = vQuery + IN.String(3236037);
                vQuery = vQuery + IN.String(2469342);
                vQuery = vQuery + IN.String(3236120);
                vQuery = vQuery + IN.String(2469775);
                vQuery = vQuery + IN.String(3236205);
                vQuery = vQuery + IN.String(3236335);
                vQuery = vQuery + IN.String(3236448);
                vQuery = vQuery + IN.String(3236582);
                vQuery = vQuery + IN.String(3236707);
                vQuery = vQuery + IN.String(3236841);
                vQuery = vQuery + IN.String(3236975);
                vQuery = vQuery + IN.String(3237096);
                vQuery = vQuery + IN.String(789752);
                vQuery = vQuery + IN.String(3237221);
                vQuery = vQuery + IN.String(3237355);
                vQuery = vQuery + IN.String(230482);
                vQuery = vQuery + IN.String(3237408);

                vQuery = vQuery + IN.String(3237461);
                vQuery = vQuery + IN.String(789752);
                vQuery = vQuery + IN.String(3237221);
                vQuery = vQuery + IN.String(3237512);
                vQuery = vQuery + IN.String(3237656);
                vQuery = vQuery + IN.String(230515);
                vQuery = vQuery + IN.String(3237691);
                vQuery = vQuery + IN.String(3237750);

                vQuery = vQuery + IN.String(3237815);
                vQuery = vQuery + IN.String(3237884);

                vQuery = vQuery + IN.String(3238024);
                vQuery = vQuery + IN.String(3238160);
                vQuery = vQuery + IN.String(130760);
                vQuery = vQuery + IN.String(130881);
                vQuery = vQuery + IN.String(3238273);
                vQuery = vQuery + IN.String(3238342);
                vQuery = vQuery + IN.String(3238445);

                // gcFirmnumber is placed into the SQL text as it stands, between a leading piece
                // and the closing piece.
                vQuery = vQuery + IN.String(3238540) + loVelmera.gcFirmnumber + IN.String(684);

                // The same piece surrounds the filter on both sides. With an empty filter, the two
                // pieces sit next to each other.
                vQuery = vQuery + IN.String(6724) + branchOrHOFilter + IN.String(6724); // Branch  

                vQuery = vQuery + IN.String(3238629);
                vQuery = vQuery + IN.String(3238744);
                vQuery = vQuery + IN.String(3238867);
                // The adapter is kept on loVelmera, replacing any adapter an earlier call left
                // there.
                loVelmera.moDataadapter = new OracleDataAdapter(vQuery, loVelmera.gcConn);
                // Fill executes the query on the already open connection and returns how many rows
                // it added to loResulttable.
                cs = loVelmera.moDataadapter.Fill(loResulttable);
                // gcErrormessage is also set on success, here to a piece followed by the row
                // count. Callers should tell success from failure by the null return, not by the
                // message.
                loVelmera.gcErrormessage = IN.String(689) + loResulttable.Rows.Count.ToString();

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return loResulttable;
            }
            catch (Exception ex)
            {
                cnt = 0;
                // A line number is taken from the stack trace only when the pattern matches at an
                // index above 0. The number is read from the text starting six characters past the
                // first occurrence of IN.String(707). Otherwise cnt stays 0.
                if (Regex.IsMatch(ex.StackTrace, IN.String(696)))
                {
                    // Conversion.Val of the integer match index just yields that index as a
                    // number. A match at index 0 is skipped.
                    if (Conversion.Val(Regex.Match(ex.StackTrace, IN.String(696)).Index) > 0)
                        cnt = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(IN.String(707), 0) + 6));
                }
                // The message joins ex.Message, the method name found through reflection, and the
                // extracted number. It replaces the text set earlier in the try.
                loVelmera.gcErrormessage = IN.String(720) + ex.Message + Environment.NewLine + IN.String(767) + MethodBase.GetCurrentMethod().Name + IN.String(786) + cnt;

                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                // The connection is closed before logging. The user id is joined to the login IP
                // address, and the partial or full query is passed for diagnosis.
                loVelmera.WriteToErrorLog(IN.String(3238980), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, vQuery);
                return null;
            }
        }


        // #Generic function 
        // #Cursor type specification removed for literate portability
        // FunctionName : IllquidScrip
        // Created      : 30/03/2022
        // Purpose      : List of illuqid scrips
        public System.Data.DataTable IllquidScrip(System.DateTime tdStartDate, System.DateTime tdEndDate, Velmera.ldclasslibrary loVelmera)
        {
            var vQuery = "";
            System.Data.DataTable loResulttable = default;
            var cnt = default(int); var cs = default(int);
            try
            {
                // Unlike Rmmessagerequest, the open-state check runs first. A 32-bit process with
                // a closed connection therefore gets IN.String(1), not IN.String(205).
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = IN.String(1);
                    return null;
                }
                if (Environment.Is64BitOperatingSystem)
                {
                    if (!Environment.Is64BitProcess)
                    {
                        loVelmera.gcErrormessage = IN.String(205);
                        if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                            loVelmera.gcConn.Close();
                        return null;
                    }
                }

                loResulttable = new System.Data.DataTable();
                vQuery = string.Empty;
                // The query is again a single text built from pieces in a fixed order, so each
                // piece depends on those before it.
                vQuery += IN.String(3239013);
                vQuery += IN.String(3239062);
                vQuery += IN.String(3239192);
                vQuery += IN.String(3239309);
                vQuery += IN.String(3239356);
                vQuery += IN.String(3239578);
                vQuery += IN.String(318515);
                vQuery += IN.String(3239639);
                vQuery += IN.String(3239700);

                vQuery += IN.String(3239309);
                vQuery += IN.String(3239799);
                vQuery += IN.String(3239578);
                vQuery += IN.String(318515);
                vQuery += IN.String(3239639);

                vQuery += IN.String(3240021);
                vQuery += IN.String(3240110);
                // The firm number is put into the SQL text here and twice more further down, so
                // each part of the statement is limited to the same firm.
                vQuery += IN.String(3240211) + loVelmera.gcFirmnumber + IN.String(684);
                vQuery += IN.String(919879);
                vQuery += IN.String(3240314);
                vQuery += IN.String(1026843);
                vQuery += IN.String(2992037);
                vQuery += IN.String(2992072);
                vQuery += IN.String(2992167);
                vQuery += IN.String(2992268);
                vQuery = vQuery + IN.String(1838344) + loVelmera.gcFirmnumber + IN.String(684);

                vQuery += IN.String(1838427); // 'BSE
                vQuery += IN.String(1838518);
                vQuery += IN.String(1838625);
                // # 'NSE/F-O

                vQuery += IN.String(2992321);

                vQuery += IN.String(3240409);
                vQuery += IN.String(3240512);
                vQuery += IN.String(3240613);

                vQuery += IN.String(3240688);
                vQuery += IN.String(3240773);
                vQuery += IN.String(3240870);
                vQuery += IN.String(3240967);
                vQuery += IN.String(3241070);
                vQuery += IN.String(3241175);
                vQuery += IN.String(3241296);
                vQuery += IN.String(3241389); // # --MCX F&O
                vQuery += IN.String(3241496);
                vQuery += IN.String(3241656);
                vQuery += IN.String(3241804);
                vQuery += IN.String(3241919);
                vQuery += IN.String(3242002);
                vQuery += IN.String(3242039);
                vQuery += IN.String(3242162);
                vQuery += IN.String(3242267);
                vQuery += IN.String(3242308);
                vQuery += IN.String(3242413);
                vQuery += IN.String(3242583);
                vQuery += IN.String(3242717);
                vQuery += IN.String(3242818);
                vQuery += IN.String(3242907);

                vQuery += IN.String(1776842);

                vQuery += IN.String(3242998);
                vQuery += IN.String(3243130);
                vQuery += IN.String(3243255);
                vQuery += IN.String(3243334);
                vQuery += IN.String(3243464);
                vQuery += IN.String(3243541);
                vQuery += IN.String(3243685);
                vQuery += IN.String(3243790);
                vQuery += IN.String(3243934);
                vQuery += IN.String(3244061);

                // This is the third place gcFirmnumber is inserted, and it is wrapped the same way
                // as the first two.
                vQuery = vQuery + IN.String(3244203) + loVelmera.gcFirmnumber + IN.String(684);

                // Both dates use the same format string and the same surrounding pieces.
                // DateTime.ToString(format) applies the current culture. The method never checks
                // that tdStartDate is not after tdEndDate, and sends the query either way.
                vQuery = vQuery + IN.String(3244286) + tdStartDate.ToString(IN.String(3244389)) + IN.String(1779092);
                vQuery = vQuery + IN.String(3244412) + tdEndDate.ToString(IN.String(3244389)) + IN.String(1779092);
                vQuery = vQuery + IN.String(3244515);
                vQuery = vQuery + IN.String(3244594);
                vQuery = vQuery + IN.String(3244679);
                vQuery = vQuery + IN.String(3244760);
                vQuery = vQuery + IN.String(3244815);

                vQuery = vQuery + IN.String(3244876);
                vQuery = vQuery + IN.String(3244955);
                vQuery = vQuery + IN.String(3245034);
                vQuery = vQuery + IN.String(3245115);
                vQuery = vQuery + IN.String(3245198);
                vQuery = vQuery + IN.String(3245289);
                vQuery = vQuery + IN.String(3245366);
                vQuery = vQuery + IN.String(3245451);
                vQuery = vQuery + IN.String(3245548);
                vQuery = vQuery + IN.String(3245665);
                vQuery = vQuery + IN.String(3245776);
                vQuery = vQuery + IN.String(3245867);
                vQuery = vQuery + IN.String(3245944);
                vQuery = vQuery + IN.String(3246009);
                // This is the same adapter field used by Rmmessagerequest, so the two methods
                // overwrite each other's adapter on the shared object.
                loVelmera.moDataadapter = new OracleDataAdapter(vQuery, loVelmera.gcConn);
                // The row count returned by Fill is ignored here; the count reported below is read
                // from the table instead.
                loVelmera.moDataadapter.Fill(loResulttable);

                // The connection is closed before gcErrormessage is set, the reverse of the order
                // in Rmmessagerequest.
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                loVelmera.gcErrormessage = IN.String(689) + loResulttable.Rows.Count.ToString();
                return loResulttable;
            }
            catch (Exception ex)
            {
                cnt = 0;
                if (Regex.IsMatch(ex.StackTrace, IN.String(696)))
                {
                    // Compares the match index directly, without Conversion.Val. A match at index
                    // 0 again leaves cnt at 0.
                    if (Regex.Match(ex.StackTrace, IN.String(696)).Index > 0)
                        cnt = Convert.ToInt32(ex.StackTrace.Substring(ex.StackTrace.IndexOf(IN.String(707), 0) + 6));
                }
                loVelmera.gcErrormessage = IN.String(720) + ex.Message + Environment.NewLine + IN.String(767) + MethodBase.GetCurrentMethod().Name + IN.String(786) + cnt;

                // Unlike Rmmessagerequest, this logs before closing the connection and passes
                // gcUserid without the login IP address.
                loVelmera.WriteToErrorLog(IN.String(3246128), ex.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid, vQuery);
                if (loVelmera.gcConn.State == System.Data.ConnectionState.Open)
                    loVelmera.gcConn.Close();
                return null;
            }
        }
    }
}
