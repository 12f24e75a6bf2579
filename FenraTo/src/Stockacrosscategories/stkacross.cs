/*
 * Builds and runs Oracle queries for a stock report across categories, and reads one day's limit
 * rows. getStockacrosscategories first checks the shared connection and the process bitness, then
 * doubles quotes in the code arguments. It turns the integer flags into WHERE fragments: date,
 * depository and exchange combinations, client and scrip lists or ranges, client class, branch
 * scope and products. These are joined with caller-supplied SQL text into one statement, the
 * product values are bound by name, and the rows are filled through the adapter kept on loVelmera.
 * Both query methods report through loVelmera.gcErrormessage, log and return null on an exception,
 * and close the connection on that path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.ManagedDataAccess.Client;

using Velmera;
using LdAddon;
using Ldmasters;

namespace Stockacrosscategories
{
    /// <summary>
    /// Holds no state of its own; the connection, adapter, user context and status message all live
    /// on the ldclasslibrary objects passed into each call.
    /// </summary>
    public class stkacross
    {
        /// <summary>
        /// Returns the filled table, or null when the connection is not open, when a 32-bit process
        /// runs on a 64-bit OS, or when any step throws. The tnEntire* flags use 1 for "no filter
        /// on this dimension" and 0 for "filter by the matching code arguments". The caller must
        /// open loVelmera.gcConn beforehand, and this method closes it on every path that gets past
        /// the first check.
        /// </summary>
        public DataTable getStockacrosscategories(string tcExchangecode, string tcBendpcode, string tcBendpid, DateTime tdStartdate, DateTime tdEnddate, DateTime tdPoadate, DateTime tdMarketdate, string tcStartcode, string tcEndcode, string tcBackend, int tnAngleselection, int tnDatasessionid, string tcDbfalias, string tcMainstring, string tcSubstring, int tnEntireexchange, int tnEntiredp, int tnEntiredate, int tnEntireclients, int tnLasclients, int tnLastvaluation, int tnIlliquidpickup, DateTime tdIlliquiddate, string tcPerPoastring, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters, int tnEntirescrips, string tcStartscripcode, string tcEndscripcode, int tnEntireproduct, string tcProductcode,int tnSebimtfclients)
        {
            
            // Declared outside the try so the catch block can pass whatever SQL had been built so
            // far to the error log.
            string lcSqlstring = string.Empty;
            DataTable loDatatable;

            try
            {
                // Returns null without closing anything, because nothing was opened;
                // gcErrormessage carries the reason to the caller.
                if (loVelmera.gcConn.State != ConnectionState.Open)
                {
                    loVelmera.gcErrormessage = "Connection is closed";
                    return null;
                }

                // A 32-bit process on a 64-bit OS stops here. The method sets the message, closes
                // the connection and returns null before any SQL is built.
                if (Environment.Is64BitOperatingSystem == true && Environment.Is64BitProcess == false)
                {
                    loVelmera.gcErrormessage = "Please increase the Paging File Size to 5 GB or more";
                    if (loVelmera.gcConn.State == ConnectionState.Open)
                    {
                        loVelmera.gcConn.Close();
                    }
                    return null;
                }

                loDatatable = new DataTable();

                // lcDatestring collects the filters for the first query segment, while
                // lcPrevioustring and lcPerstring collect the client and scrip pieces for the
                // second and third segments; lcExchangeString is scratch space for an exchange IN
                // list.
                string lcDatestring = string.Empty;
                string lcPrevioustring = string.Empty;
                string lcPerstring = string.Empty;
                string lcExchangeString = string.Empty;

                // Each code argument is quote-doubled once, here, before it is concatenated
                // anywhere below, so a value such as O'K enters the SQL as O''K. Product codes are
                // left alone because they go in as bind parameters. tcMainstring, tcSubstring and
                // tcPerPoastring are inserted exactly as given.
                tcExchangecode = EscapeSqlLiteral(tcExchangecode);
                tcBendpcode = EscapeSqlLiteral(tcBendpcode);
                tcBendpid = EscapeSqlLiteral(tcBendpid);
                tcStartcode = EscapeSqlLiteral(tcStartcode);
                tcEndcode = EscapeSqlLiteral(tcEndcode);
                tcStartscripcode = EscapeSqlLiteral(tcStartscripcode);
                tcEndscripcode = EscapeSqlLiteral(tcEndscripcode);

                //1
                if (tnEntireexchange == 1 && tnEntiredp == 1 && tnEntiredate == 0)
                {
                    // Case 1, a filter on dates only: BDATE and EDATE must equal the start and end
                    // dates. Each date is written as dd/MM/yyyy text and read back through the
                    // matching DD/MM/YYYY mask of TO_DATE.
                    lcDatestring = " AND BDATE = " + "TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + " AND EDATE = " + "TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                }

                //2
                else if (tnEntireexchange == 1 && tnEntiredp == 0 && tnEntiredate == 1)
                {
                    // Case 2, a filter on the depository only: BENDPCODE and BENDPID equality,
                    // with no leading space before AND.
                    lcDatestring = "AND BENDPCODE = " + "'" + @tcBendpcode + "' AND BENDPID = " + "'" + @tcBendpid + "'";
                }

                //3
                else if (tnEntireexchange == 0 && tnEntiredp == 1 && tnEntiredate == 1)
                {

                    // Case 3, a filter on exchanges only. A semicolon-separated value becomes an
                    // IN list, and anything else becomes a single equality.
                    if (tcExchangecode.Contains(";"))
                    {
                        // Split always returns at least one element, so the Length check passes
                        // for any non-null input. Example: "X;Y" accumulates " 'X',  'Y', ", and
                        // after trimming it becomes " AND EXCHANGECODE IN ( 'X',  'Y') ". An empty
                        // segment, as in "X;", adds '' to the list.
                        string[] lcSplitExchangeString = tcExchangecode.Split(';');
                        if (lcSplitExchangeString.Length > 0)
                        {
                            foreach (string lcExchange in lcSplitExchangeString)
                            {
                                lcExchangeString = lcExchangeString + string.Format(@" '{0}', ", lcExchange);

                            }
                            // Remove drops the trailing ", " left by the last formatted element;
                            // each element is formatted as " '{0}', ", which ends in exactly those
                            // two characters.
                            lcExchangeString = string.Format(@" AND EXCHANGECODE IN ({0}) ", lcExchangeString.Remove(lcExchangeString.Length - 2, 2));


                        }

                        lcDatestring = lcExchangeString;

                    }
                    else
                    {
                        // Single exchange code: a plain equality, used when no semicolon is
                        // present.
                        lcDatestring = "AND EXCHANGECODE = " + "'" + tcExchangecode + "'";

                    }

                   
                }

                //4
                else if (tnEntireexchange == 0 && tnEntiredp == 1 && tnEntiredate == 0)
                {

                    // Case 4, a filter on dates plus exchange. Unlike cases 3, 6 and 7, this
                    // branch does not split on semicolons, so tcExchangecode is compared as one
                    // literal.
                    lcDatestring = " AND BDATE = " + "TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + " AND EDATE = " + "TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + " AND EXCHANGECODE = " + "'" + tcExchangecode + "'";
                }

                //5
                else if (tnEntireexchange == 1 && tnEntiredp == 0 && tnEntiredate == 0)
                {
                    // Case 5, a filter on dates plus depository. The depository clause has no
                    // leading space, but the date text before it ends in a space.
                    lcDatestring = " AND BDATE = " + "TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + " AND EDATE = " + "TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + "AND BENDPCODE = " + "'" + tcBendpcode + "' AND BENDPID = " + "'" + tcBendpid + "'";
                }

                //6
                else if (tnEntireexchange == 0 && tnEntiredp == 0 && tnEntiredate == 1)
                {

                    // Case 6, a filter on depository plus exchanges. With a semicolon list, the
                    // depository clause is added inside the split block and the IN list is
                    // appended after it. Without one, a single combined equality string replaces
                    // lcDatestring.
                    if (tcExchangecode.Contains(";"))
                    {
                        string[] lcSplitExchangeString = tcExchangecode.Split(';');
                        if (lcSplitExchangeString.Length > 0)
                        {
                            foreach (string lcExchange in lcSplitExchangeString)
                            {
                                lcExchangeString = lcExchangeString + string.Format(@" '{0}', ", lcExchange);

                            }
                            lcExchangeString = string.Format(@" AND EXCHANGECODE IN ({0}) ", lcExchangeString.Remove(lcExchangeString.Length - 2, 2));

                            lcDatestring = lcDatestring + string.Format(@" AND BENDPCODE = '{0}' AND BENDPID = '{1}' ", tcBendpcode, tcBendpid);



                        }

                        lcDatestring = lcDatestring + lcExchangeString;

                    }
                    else
                    {
                        // Single-exchange form of case 6: exchange, depository code and depository
                        // id equalities in one string.
                        lcDatestring = "AND EXCHANGECODE = " + "'" + tcExchangecode + "' AND BENDPCODE = " + "'" + tcBendpcode + "' AND BENDPID = " + "'" + tcBendpid + "'";
                    }

                
                    
                }


                //7
                else if (tnEntireexchange == 0 && tnEntiredp == 0 && tnEntiredate == 0)
                {
                    // Case 7, all three filters: dates first, then the depository, then the
                    // exchange clause appended last.
                    lcDatestring = " AND BDATE = " + "TO_DATE('" + tdStartdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcDatestring = lcDatestring + " AND EDATE = " + "TO_DATE('" + tdEnddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";


                    // Keeps the date-only text so the depository clause can be built on top of it.
                    string lcTempdatestring = lcDatestring;

                    lcDatestring = lcTempdatestring + "AND BENDPCODE = " + "'" + tcBendpcode + "' AND BENDPID = " + "'" + tcBendpid + "'";



                    // In this branch the trimmed list gets only spaces around it at the formatting
                    // step. The " AND EXCHANGECODE IN (" wrapper is added afterwards, when it is
                    // appended to lcDatestring.
                    if (tcExchangecode.Contains(";"))
                    {
                        string[] lcSplitExchangeString = tcExchangecode.Split(';');
                        if (lcSplitExchangeString.Length > 0)
                        {
                            foreach (string lcExchange in lcSplitExchangeString)
                            {
                                lcExchangeString = lcExchangeString + string.Format(@" '{0}', ", lcExchange);

                            }
                            lcExchangeString = string.Format(@" {0} ", lcExchangeString.Remove(lcExchangeString.Length - 2, 2));


                        }

                        
                        lcDatestring = lcDatestring + " AND EXCHANGECODE IN (" + lcExchangeString + ") ";

                    }
                    else
                    {
                        lcDatestring = lcDatestring + "AND EXCHANGECODE = " + "'" + tcExchangecode + "'";
                    }

                }

                //8
                else if (tnEntireexchange == 1 && tnEntiredp == 1 && tnEntiredate == 1)
                {
                    // Case 8, no date, depository or exchange filter. Flag values other than 0 and
                    // 1 also reach no branch and leave lcDatestring empty.
                    lcDatestring = "";
                }

                // lcExecssString is the fixed text "Execss", spliced into the first query segment
                // later on.
                string lcExecssString = string.Empty;
                string lcProductstring = string.Empty;
                lcExecssString = "Execss";
                // Both arms of this if build the client and scrip fragments in the same way.
                // tnIlliquidpickup matters again further down, where it decides whether the
                // illiquid date is added to the query segments and the subquery.
                if (tnIlliquidpickup == 1)
                {
                    string[] lcStrOracleParameternString;
                    string lcStrMainclients = string.Empty;
                    string lcStrMainscrips = string.Empty;
                    string lcStrPreclients = string.Empty;
                    string lcStrPrescrips = string.Empty;

                    string lcStrScrips = string.Empty;
                    string lcStrPerclients = string.Empty;

                    // The client filter applies only when tnEntireclients is 0. A comma in
                    // tcStartcode means a list of codes; otherwise tcStartcode and tcEndcode form
                    // an inclusive range.
                    if (tnEntireclients == 0)
                    {
                        // One list produces three shapes. For "C1,C2" the results are " AND
                        // A.CLCODE IN ('C1', 'C2') " for the first segment, " 'C1' AS PECODE,
                        // 'C2' AS PECODE " for the second, and " MAIN.PECODE='C1' AND
                        // MAIN.PECODE='C2' " for the third.
                        if (tcStartcode.Contains(","))
                        {
                            lcStrMainclients = string.Empty;
                            lcStrPreclients = string.Empty;
                            lcStrPerclients = string.Empty;
                            lcStrOracleParameternString = tcStartcode.Split(',');
                            if (lcStrOracleParameternString.Length > 0)
                            {
                                foreach (string strOracleInString in lcStrOracleParameternString)
                                {
                                    // Blank items are skipped, but kept items are not trimmed, so
                                    // "C1, C2" puts ' C2' with its leading space into the SQL. If
                                    // every item is blank, as in ",", the strings stay empty and
                                    // the Remove calls below throw, which ends in the catch block
                                    // returning null.
                                    if (strOracleInString.Trim() != string.Empty)
                                    {
                                        lcStrMainclients = lcStrMainclients + string.Format(@"'{0}', ", strOracleInString);
                                        lcStrPreclients = lcStrPreclients + string.Format(@"'{0}' AS PECODE, ", strOracleInString);
                                        lcStrPerclients = lcStrPerclients + string.Format(@" MAIN.PECODE='{0}' AND ", strOracleInString);
                                    }
                                }
                                // Remove(Length - 2) strips the trailing ", " and Remove(Length -
                                // 4) strips the trailing "AND " from the chain of equalities.
                                lcStrMainclients = string.Format(@" AND A.CLCODE IN ({0}) ", lcStrMainclients.Remove(lcStrMainclients.Length - 2, 2));
                                lcStrPreclients = string.Format(@" {0} ", lcStrPreclients.Remove(lcStrPreclients.Length - 2, 2));
                                lcStrPerclients = string.Format(@" {0} ", lcStrPerclients.Remove(lcStrPerclients.Length - 4, 4));

                                lcDatestring = lcDatestring + lcStrMainclients;
                                lcPrevioustring = lcPrevioustring + lcStrPreclients;
                                lcPerstring = lcPerstring + lcStrPerclients;
                            }

                        }
                        else
                        {

                            // In range mode, the same BETWEEN condition on A.CLCODE goes into all
                            // three fragments. The second and third segments therefore get a WHERE
                            // condition here, not the select items that list mode produces.
                            lcDatestring = lcDatestring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                            lcPrevioustring = lcPrevioustring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                            lcPerstring = lcPerstring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                     
                        }

                    }

                    // Scrips follow the same pattern as clients, over A.ACODE and MAIN.ACODE,
                    // driven by tnEntirescrips, tcStartscripcode and tcEndscripcode.
                    if (tnEntirescrips == 0)
                    {
                        if (tcStartscripcode.Contains(","))
                        {
                            lcStrMainscrips = string.Empty;
                            lcStrPrescrips = string.Empty;
                            lcStrScrips = string.Empty;
                            // For "S1,S2" the results are " AND A.ACODE IN ('S1', 'S2') ", " 'S1'
                            // AS ACODE,  'S2' AS ACODE " and " MAIN.ACODE='S1' AND
                            // MAIN.ACODE='S2' ". Blank items are skipped, and an all-blank list
                            // throws at Remove as it does for clients.
                            lcStrOracleParameternString = tcStartscripcode.Split(',');
                            if (lcStrOracleParameternString.Length > 0)
                            {
                                foreach (string strOracleInString in lcStrOracleParameternString)
                                {
                                    if (strOracleInString.Trim() != string.Empty)
                                    {
                                        lcStrMainscrips = lcStrMainscrips + string.Format(@"'{0}', ", strOracleInString);
                                        lcStrPrescrips = lcStrPrescrips + string.Format(@"'{0}' AS ACODE, ", strOracleInString);
                                        lcStrScrips = lcStrScrips + string.Format(@" MAIN.ACODE='{0}' AND ", strOracleInString);
                                    }
                                }
                                lcStrMainscrips = string.Format(@" AND A.ACODE IN ({0}) ", lcStrMainscrips.Remove(lcStrMainscrips.Length - 2, 2));
                                lcStrPrescrips = string.Format(@" {0} ", lcStrPrescrips.Remove(lcStrPrescrips.Length - 2, 2));
                                lcStrScrips = string.Format(@" {0} ", lcStrScrips.Remove(lcStrScrips.Length - 4, 4));

                                lcDatestring = lcDatestring + lcStrMainscrips;
                                lcPrevioustring = lcPrevioustring + lcStrPrescrips;
                                lcPerstring = lcPerstring + lcStrScrips;
                            }

                        }
                        else
                        {

                            lcDatestring = lcDatestring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                            lcPrevioustring = lcPrevioustring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                            lcPerstring = lcPerstring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                        }

                    }

                
                }
                else
                {
                    // Same client and scrip construction as the other arm, used when
                    // tnIlliquidpickup is not 1.
                    string[] lcStrOracleParameternString;
                    string lcStrMainclients = string.Empty;
                    string lcStrMainscrips = string.Empty;
                    string lcStrPreclients = string.Empty;
                    string lcStrPrescrips = string.Empty;

                    string lcStrScrips = string.Empty;
                    string lcStrPerclients = string.Empty;

                    if (tnEntireclients == 0)
                    {
                        if (tcStartcode.Contains(","))
                        {
                            lcStrMainclients = string.Empty;
                            lcStrPreclients = string.Empty;
                            lcStrPerclients = string.Empty;
                            lcStrOracleParameternString = tcStartcode.Split(',');
                            if (lcStrOracleParameternString.Length > 0)
                            {
                                foreach (string strOracleInString in lcStrOracleParameternString)
                                {
                                    if (strOracleInString.Trim() != string.Empty)
                                    {
                                        lcStrMainclients = lcStrMainclients + string.Format(@"'{0}', ", strOracleInString);
                                        lcStrPreclients = lcStrPreclients + string.Format(@"'{0}' AS PECODE, ", strOracleInString);
                                        lcStrPerclients = lcStrPerclients + string.Format(@" MAIN.PECODE='{0}' AND ", strOracleInString);
                                    }
                                }
                                lcStrMainclients = string.Format(@" AND A.CLCODE IN ({0}) ", lcStrMainclients.Remove(lcStrMainclients.Length - 2, 2));
                                lcStrPreclients = string.Format(@" {0} ", lcStrPreclients.Remove(lcStrPreclients.Length - 2, 2));
                                lcStrPerclients = string.Format(@" {0} ", lcStrPerclients.Remove(lcStrPerclients.Length - 4, 4));

                                lcDatestring = lcDatestring + lcStrMainclients;
                                lcPrevioustring = lcPrevioustring + lcStrPreclients;
                                lcPerstring = lcPerstring + lcStrPerclients;
                            }

                        }
                        else
                        {
                            lcDatestring = lcDatestring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                            lcPrevioustring = lcPrevioustring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                            lcPerstring = lcPerstring + "AND A.CLCODE BETWEEN '" + tcStartcode + "' AND '" + tcEndcode + "'";

                        }

                    }

                    if (tnEntirescrips == 0)
                    {
                        if (tcStartscripcode.Contains(","))
                        {
                            lcStrMainscrips = string.Empty;
                            lcStrPrescrips = string.Empty;
                            lcStrScrips = string.Empty;
                            lcStrOracleParameternString = tcStartscripcode.Split(',');
                            if (lcStrOracleParameternString.Length > 0)
                            {
                                foreach (string strOracleInString in lcStrOracleParameternString)
                                {
                                    if (strOracleInString.Trim() != string.Empty)
                                    {
                                        lcStrMainscrips = lcStrMainscrips + string.Format(@"'{0}', ", strOracleInString);
                                        lcStrPrescrips = lcStrPrescrips + string.Format(@"'{0}' AS ACODE, ", strOracleInString);
                                        lcStrScrips = lcStrScrips + string.Format(@" MAIN.ACODE='{0}' AND ", strOracleInString);
                                    }
                                }
                                lcStrMainscrips = string.Format(@" AND A.ACODE IN ({0}) ", lcStrMainscrips.Remove(lcStrMainscrips.Length - 2, 2));
                                lcStrPrescrips = string.Format(@" {0} ", lcStrPrescrips.Remove(lcStrPrescrips.Length - 2, 2));
                                lcStrScrips = string.Format(@" {0} ", lcStrScrips.Remove(lcStrScrips.Length - 4, 4));

                                lcDatestring = lcDatestring + lcStrMainscrips;
                                lcPrevioustring = lcPrevioustring + lcStrPrescrips;
                                lcPerstring = lcPerstring + lcStrScrips;
                            }

                        }
                        else
                        {

                            lcDatestring = lcDatestring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                            lcPrevioustring = lcPrevioustring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                            lcPerstring = lcPerstring + "AND A.ACODE BETWEEN '" + tcStartscripcode + "' AND '" + tcEndscripcode + "'";

                        }

                    }

                }

                // Client-class filter. tnLasclients set to 1 limits rows to class L and takes
                // precedence. Otherwise tnSebimtfclients set to 1 allows L and I, and with both
                // flags at 0 no class filter is added.
                string lcLasString = string.Empty;

                if (tnLasclients == 1)
                {
                    lcLasString = lcLasString + "AND CLIENTCLASS IN ('L')";
                }
                else
                {
                    if (tnSebimtfclients == 1)
                    {
                        lcLasString = lcLasString + "AND CLIENTCLASS IN ('L','I')";
                    }
                    
                }

                // lclcHo and lcExeHo hold the branch scope. They stay empty, meaning no branch
                // restriction, unless the logged-in branch id starts with "H" and is not
                // "HBOMBAY". Substring(0, 1) throws on an empty branch id, which leads to the
                // catch block.
                string lclcHo = string.Empty;
                string lcExeHo = string.Empty;

                if (loVelmera.gcBranchid.Substring(0, 1).Equals("H"))
                {
                    if (loVelmera.gcBranchid != "HBOMBAY")
                    {
                        // With gnSubho set to 1, both scope strings become a BRANCHCODE IN list
                        // from gaSubbranchho, which stops at the first blank entry. Example:
                        // ["B1","B2",""] gives "AND BRANCHCODE IN ( 'B1' ,  'B2' , 'FF') ", where
                        // 'FF' and the closing bracket are added when the blank is seen. A fully
                        // non-blank array closes with " ) " after its last element. An empty array
                        // leaves only the opening "AND BRANCHCODE IN (".
                        if (loVelmera.gnSubho == 1)
                        {
                            lclcHo = "AND BRANCHCODE IN (";
                            lcExeHo = "AND BRANCHCODE IN (";

                            for (int i = 0; i <= loVelmera.gaSubbranchho.Length - 1; i++)
                            {
                                lclcHo = lclcHo + @" '" + loVelmera.gaSubbranchho[i] + "'";

                                lcExeHo = lcExeHo + @" '" + loVelmera.gaSubbranchho[i] + "'";
                                if ((i + 1) <= loVelmera.gaSubbranchho.Length - 1)
                                {
                                    if (loVelmera.gaSubbranchho[(i + 1)].Trim() != string.Empty)
                                    {
                                        lclcHo = lclcHo + " , ";

                                        lcExeHo = lcExeHo + " , ";
                                    }
                                    else
                                    {
                                        lclcHo = lclcHo + " , 'FF') ";

                                        lcExeHo = lcExeHo + " , 'FF') ";

                                        break;
                                    }

                                }
                                else
                                {
                                    lclcHo = lclcHo + " ) ";

                                    lcExeHo = lcExeHo + " ) ";
                                }


                            }
                            // When any of the eight user filter flags is set, an OR group over
                            // gaSubbranchcode is appended, but only to lclcHo. The first flag set
                            // in the if-chain picks the column, and the final else (BUSINESSID)
                            // runs only when gnRelationshipfilter is the one set. The cross-dealer
                            // form puts "AEID = x OR SEID = x" inside the same OR group.
                            if (loVelmera.gnFamilyfilter == 1 || loVelmera.gnSubFamilyfilter == 1 || loVelmera.gnDealerfilter == 1 || loVelmera.gnTeamleaderfilter == 1 || loVelmera.gnIntroducerfilter == 1 || loVelmera.gnRelationshipfilter == 1 || loVelmera.gnCurDealerfilter == 1 || loVelmera.gnCrossdealerfilter == 1)
                            {
                                int lnCodeindex = 0;
                                lclcHo = lclcHo + " AND (";
                                while (lnCodeindex <= loVelmera.gaSubbranchcode.Length - 1)
                                {
                                    if (loVelmera.gnFamilyfilter == 1) { lclcHo = lclcHo + " HUID ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }

                                    else if (loVelmera.gnSubFamilyfilter == 1) { lclcHo = lclcHo + " FMCODE ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }

                                    else if (loVelmera.gnDealerfilter == 1) { lclcHo = lclcHo + " AEID ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }
                                    else if (loVelmera.gnCurDealerfilter == 1) { lclcHo = lclcHo + " TRID ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }
                                    else if (loVelmera.gnCrossdealerfilter == 1) { lclcHo = lclcHo + " AEID ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "' OR SEID ='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }
                                    else if (loVelmera.gnTeamleaderfilter == 1) { lclcHo = lclcHo + " OEID='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }
                                    else if (loVelmera.gnIntroducerfilter == 1) { lclcHo = lclcHo + " CRID='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }
                                    else { lclcHo = lclcHo + " BUSINESSID='" + loVelmera.gaSubbranchcode[lnCodeindex].ToString() + "'"; }

                                    // Like the branch list, the group ends at the first blank
                                    // code, closing with " ) " and breaking, or closes after the
                                    // last element. An empty gaSubbranchcode leaves " AND ("
                                    // unclosed.
                                    if ((lnCodeindex + 1) <= loVelmera.gaSubbranchcode.Length - 1)
                                    {
                                        if (loVelmera.gaSubbranchcode[(lnCodeindex + 1)].Trim() != string.Empty)
                                        {
                                            lclcHo = lclcHo + " OR ";

                                        }
                                        else
                                        {
                                            lclcHo = lclcHo + " ) ";
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        lclcHo = lclcHo + " ) ";
                                    }
                                    lnCodeindex = lnCodeindex + 1;
                                }
                            }



                        }
                        else
                        {

                            // Without sub-branch rights, the scope is the user's own branch code,
                            // compared against BRANCHCODE for lclcHo and against SUBBRANCH for
                            // lcExeHo.
                            lclcHo = "AND BRANCHCODE = '" + loVelmera.gcBranchcode + "'";

                            lcExeHo = "AND SUBBRANCH = '" + loVelmera.gcBranchcode + "'";
                        }

                    }
                }

                string lcSubquerystring = string.Empty;

                // Product codes are the only values bound as parameters. Example: tcProductcode
                // "P1, \"P2\"" gives the placeholders ":product0,:product1" with values P1 and P2,
                // after whitespace and then double quotes are trimmed. An empty segment binds an
                // empty string, and the resulting clause is "AND PRODUCTCODE IN
                // (:product0,:product1)".
                List<OracleParameter> laParameters = new List<OracleParameter>();
                string lcProductparameters = string.Empty;
                if (tnEntireproduct == 0)
                {
                    string[] laProducts = tcProductcode.Split(',');
                    for (int i = 0; i < laProducts.Length; i++)
                    {
                        lcProductparameters = lcProductparameters + (i == 0 ? "" : ",") + ":product" + i;
                        laParameters.Add(new OracleParameter("product" + i, laProducts[i].Trim().Trim('"')));
                    }
                    lcProductstring = "AND PRODUCTCODE IN (" + lcProductparameters + ")";
                }

                // The subquery text is assembled in a fixed order: the POA and illiquid dates when
                // tnIlliquidpickup is 1, the firm number and user id when security is on, the
                // caller's tcPerPoastring, the branch scope, the full product clause, PERIOD equal
                // to the POA date, and the client class. It is appended to both the second and the
                // third segment.
                if (tnIlliquidpickup == 1)
                {
                    lcSubquerystring = lcSubquerystring + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcSubquerystring = lcSubquerystring + tdIlliquiddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                }
                if (loVelmera.glEnablesecurity)
                {
                    lcSubquerystring = lcSubquerystring + loVelmera.gcFirmnumber + "'";
                    lcSubquerystring = lcSubquerystring + loVelmera.gcUserid + "'";
                }
                lcSubquerystring = lcSubquerystring + @tcPerPoastring + lclcHo + lcProductstring + "";
                lcSubquerystring = lcSubquerystring + " AND PERIOD = " + "TO_DATE('" + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') " + lcLasString;

                // The statement starts with the firm number, the market date and the firm number
                // again, followed by the segments chosen by tnLastvaluation.
                lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                lcSqlstring = lcSqlstring + tdMarketdate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";

                // With tnLastvaluation at 0 there are three segments. The first uses lcExeHo,
                // tcSubstring, lclcHo and lcDatestring. The second and third both use tcMainstring
                // and the POA date, one with lcPrevioustring and the other with lcPerstring, and
                // each ends with lcSubquerystring.
                if (tnLastvaluation == 0)
                {
                    if (tnEntireproduct == 0)
                    {
                        // From here on, lcProductstring holds only the placeholder list plus ")"
                        // rather than the "AND PRODUCTCODE IN (" clause; the full clause survives
                        // only inside lcSubquerystring. With tnEntireproduct at 1, lcProductstring
                        // stays empty.
                        lcProductstring = lcProductparameters + ")";
                    }
                    lcSqlstring = lcSqlstring + lcExecssString;
                    // The illiquid date is added to each of the three segments only when
                    // tnIlliquidpickup is 1, and the firm and user pieces only when
                    // glEnablesecurity is true.
                    if (tnIlliquidpickup == 1)
                    {
                        lcSqlstring = lcSqlstring + tdIlliquiddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + lcExeHo + tcSubstring + "" + lclcHo + "" + lcProductstring;
                    lcSqlstring = lcSqlstring + lcDatestring + lcLasString + "";

                    if (tnEntireproduct == 0)
                    {
                        lcProductstring = lcProductparameters + ")";
                    }
                    if (tnIlliquidpickup == 1)
                    {
                        lcSqlstring = lcSqlstring + tdIlliquiddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + tcMainstring + lclcHo + lcProductstring + "";
                    lcSqlstring = lcSqlstring + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcSqlstring = lcSqlstring + lcPrevioustring + lcLasString + lcSubquerystring + "";

                    if (tnEntireproduct == 0)
                    {
                        lcProductstring = lcProductparameters + ")";
                    }
                    if (tnIlliquidpickup == 1)
                    {
                        lcSqlstring = lcSqlstring + tdIlliquiddate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + tcMainstring + lclcHo + lcProductstring + "";
                    lcSqlstring = lcSqlstring + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcSqlstring = lcSqlstring + lcPerstring + lcLasString + lcSubquerystring + "";
                }
                else
                {
                    // With tnLastvaluation at 1 the three segments carry no illiquid date. In the
                    // first segment lcExeHo appears twice, and the product text comes after the
                    // date and class filters instead of right after the branch scope.
                    if (tnEntireproduct == 0)
                    {
                        lcProductstring = lcProductparameters + ")";
                    }
                    lcSqlstring = lcSqlstring + lcExecssString + "";
                    lcSqlstring = lcSqlstring + lcExeHo + "";
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + lcExeHo + "" + tcSubstring + "" + lclcHo + "";
                    lcSqlstring = lcSqlstring + lcDatestring + lcLasString + lcProductstring + "";

                    if (tnEntireproduct == 0)
                    {
                        lcProductstring = lcProductparameters + ")";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + tcMainstring + lclcHo + lcProductstring + "";
                    lcSqlstring = lcSqlstring + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcSqlstring = lcSqlstring + lcPrevioustring + lcLasString + lcSubquerystring + "";

                    if (tnEntireproduct == 0)
                    {
                        lcProductstring = lcProductparameters + ")";
                    }
                    if (loVelmera.glEnablesecurity)
                    {
                        lcSqlstring = lcSqlstring + loVelmera.gcFirmnumber + "'";
                        lcSqlstring = lcSqlstring + loVelmera.gcUserid + "'";
                    }
                    lcSqlstring = lcSqlstring + tcMainstring + lclcHo + lcProductstring + "";
                    lcSqlstring = lcSqlstring + tdPoadate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY') ";
                    lcSqlstring = lcSqlstring + lcPerstring + lcLasString + lcSubquerystring + "";
                }

                // The adapter is stored on loVelmera.moDataadapter and shared with other callers
                // of that object. BindByName lets each :productN placeholder appear in several
                // segments while being bound once; ODP.NET binds by position by default.
                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                loVelmera.moDataadapter.SelectCommand.BindByName = true;
                loVelmera.moDataadapter.SelectCommand.Parameters.AddRange(laParameters.ToArray());
                loVelmera.moDataadapter.Fill(loDatatable);
                // On success gcErrormessage carries the row count, and the connection is then
                // closed, so the caller must reopen it before the next query on loVelmera.
                loVelmera.gcErrormessage = "Number of Records Retrieved = " + loDatatable.Rows.Count.ToString();

                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                return loDatatable;

            }
            catch (Exception lcException)
            {
                // The location is taken from the stack trace only when the " at ... in ...:line N"
                // pattern matches at a position after its start. The kept text begins six
                // characters past the first colon in the trace.
                string lcStackTracestring = string.Empty;
                if (System.Text.RegularExpressions.Regex.IsMatch(lcException.StackTrace, @" at (.*) in (.*):line (\d*)"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lcException.StackTrace, @" at (.*) in (.*):line (\d*)").Index > 0)
                    {
                        lcStackTracestring = System.Convert.ToString(lcException.StackTrace.Substring(lcException.StackTrace.IndexOf(@":", 0) + 6));

                    }
                }

                // The error text, the closed connection and the log entry, which includes the
                // partly or fully built SQL, are all completed before null is returned. Callers
                // tell failure apart by the null result and read the reason from gcErrormessage.
                loVelmera.gcErrormessage = "Error : " + lcException.Message + Environment.NewLine + "in method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at " + lcStackTracestring;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, lcException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);


                return null;
            }

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
        /// O'K becomes O''K. Null passes through as null, and a later Contains or Split on that
        /// argument then throws into the catch block.
        /// </summary>
        private static string EscapeSqlLiteral(string tcValue)
        {
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }

        /// <summary>
        /// Reads FIELDSTRING rows for transaction type '3' on one date from the firm's SHIP_ table,
        /// limited to the status filter and to RECORDTAG '+', ordered by RECORDID then ENTEREDON.
        /// It does not check or close the connection on success; DbDataAdapter.Fill opens and
        /// closes a closed connection itself. An empty result returns an empty table with an
        /// explanatory message, not null.
        /// </summary>
        public DataTable getStockLimitDetails(DateTime tdTransactionDate, Velmera.ldclasslibrary loVelmera, LdAddon.ldclasslibrary loLdAddon, Ldmasters.ldclasslibrary loLdmasters)
        {
            DataTable loDatatable = new DataTable();
            string lcSqlstring = string.Empty;

            try
            {
                // The table name carries the firm number, so it is built into the text; Oracle
                // bind variables cannot stand in for identifiers.
                lcSqlstring = lcSqlstring + @" SELECT FIELDSTRING FROM SHIP_" + loVelmera.gcFirmnumber;
                lcSqlstring = lcSqlstring + @" WHERE TRANSACTIONTYPE = '3' AND TRANSACTIONDATE = TO_DATE('" + tdTransactionDate.ToString("dd/MM/yyyy") + "','DD/MM/YYYY')";
                // Loginoperatorfilter's return value is placed straight after STATUSID, so it
                // supplies the comparison operator and its values.
                lcSqlstring = lcSqlstring + " AND STATUSID " + loVelmera.Loginoperatorfilter("", "", 1, true) + " ";
                lcSqlstring = lcSqlstring + " AND RECORDTAG = '+'";
                lcSqlstring = lcSqlstring + @" ORDER BY RECORDID, ENTEREDON";

                loVelmera.moDataadapter = new OracleDataAdapter(lcSqlstring, loVelmera.gcConn);
                var x = loVelmera.moDataadapter.Fill(loDatatable);
                // Zero rows is reported through gcErrormessage but still returns the empty table;
                // only an exception returns null.
                if (loDatatable.Rows.Count <= 0)
                {
                    loVelmera.gcErrormessage = "Products Limit Details details not available for this date.";
                }
                else
                {
                    loVelmera.gcErrormessage = "Number of Records Retrieved = " + loDatatable.Rows.Count.ToString();
                }

                return loDatatable;
            }
            catch (Exception lcException)
            {
                // Same error handling as the report method: extract the location, set
                // gcErrormessage, close the connection, log with the SQL text, and return null.
                string lcStackTracestring = string.Empty;

                if (System.Text.RegularExpressions.Regex.IsMatch(lcException.StackTrace, @" at (.*) in (.*):line (\d*)"))
                {
                    if (System.Text.RegularExpressions.Regex.Match(lcException.StackTrace, @" at (.*) in (.*):line (\d*)").Index > 0)
                    {
                        lcStackTracestring = System.Convert.ToString(lcException.StackTrace.Substring(lcException.StackTrace.IndexOf(@":", 0) + 6));

                    }
                }

                loVelmera.gcErrormessage = "Error : " + lcException.Message + Environment.NewLine + "in method " + System.Reflection.MethodBase.GetCurrentMethod().Name + " at " + lcStackTracestring;
                if (loVelmera.gcConn.State == ConnectionState.Open)
                {
                    loVelmera.gcConn.Close();
                }

                loVelmera.WriteToErrorLog(System.Reflection.MethodBase.GetCurrentMethod().Name, lcException.StackTrace, loVelmera.gcErrormessage, loVelmera.gcFirmnumber, loVelmera.gcUserid + loVelmera.gcLoginipaddress, lcSqlstring);

                return null;
            }
        }




    }
}
